namespace Brander
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.iForum = new DevExpress.XtraBars.BarButtonItem();
            this.iHelp = new DevExpress.XtraBars.BarButtonItem();
            this.iFooterLink = new DevExpress.XtraBars.BarEditItem();
            this.repositoryFooter = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.pageHelp = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.transitionManager = new DevExpress.Utils.Animation.TransitionManager(this.components);
            this.officeNavigation = new DevExpress.XtraBars.Navigation.OfficeNavigationBar();
            this.navHome = new DevExpress.XtraBars.Navigation.NavigationBarItem();
            this.ModuleContainer = new QuabeRa.Xaf.ModuleBase.Controls.ModuleContainer();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.officeNavigation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleContainer)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.AutoSizeItems = true;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.iForum,
            this.iHelp,
            this.iFooterLink});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 4;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.pageHelp});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryFooter});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.Size = new System.Drawing.Size(964, 179);
            this.ribbon.StatusBar = this.ribbonStatusBar1;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // iForum
            // 
            this.iForum.Caption = "Forum";
            this.iForum.Id = 1;
            this.iForum.Name = "iForum";
            // 
            // iHelp
            // 
            this.iHelp.Caption = "Help";
            this.iHelp.Id = 2;
            this.iHelp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("iHelp.ImageOptions.Image")));
            this.iHelp.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("iHelp.ImageOptions.LargeImage")));
            this.iHelp.Name = "iHelp";
            this.iHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iHelp_ItemClick);
            // 
            // iFooterLink
            // 
            this.iFooterLink.Edit = this.repositoryFooter;
            this.iFooterLink.EditWidth = 500;
            this.iFooterLink.Id = 3;
            this.iFooterLink.Name = "iFooterLink";
            // 
            // repositoryFooter
            // 
            this.repositoryFooter.Appearance.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repositoryFooter.Appearance.Options.UseFont = true;
            this.repositoryFooter.AppearanceDisabled.Font = new System.Drawing.Font("Segoe UI", 10.2F);
            this.repositoryFooter.AppearanceDisabled.Options.UseFont = true;
            this.repositoryFooter.AppearanceFocused.Font = new System.Drawing.Font("Segoe UI", 10.2F);
            this.repositoryFooter.AppearanceFocused.Options.UseFont = true;
            this.repositoryFooter.AppearanceReadOnly.Font = new System.Drawing.Font("Segoe UI", 10.2F);
            this.repositoryFooter.AppearanceReadOnly.Options.UseFont = true;
            this.repositoryFooter.AutoHeight = false;
            this.repositoryFooter.Name = "repositoryFooter";
            // 
            // pageHelp
            // 
            this.pageHelp.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.pageHelp.MergeOrder = 1000;
            this.pageHelp.Name = "pageHelp";
            this.pageHelp.Text = "Help";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.AllowTextClipping = false;
            this.ribbonPageGroup1.ItemLinks.Add(this.iHelp);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Support";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.iFooterLink);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 684);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbon;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(964, 40);
            // 
            // officeNavigation
            // 
            this.officeNavigation.AppearanceItem.Hovered.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.officeNavigation.AppearanceItem.Hovered.Options.UseFont = true;
            this.officeNavigation.AppearanceItem.Normal.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.officeNavigation.AppearanceItem.Normal.Options.UseFont = true;
            this.officeNavigation.AppearanceItem.Pressed.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.officeNavigation.AppearanceItem.Pressed.Options.UseFont = true;
            this.officeNavigation.AppearanceItem.Selected.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.officeNavigation.AppearanceItem.Selected.Options.UseFont = true;
            this.officeNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.officeNavigation.Font = new System.Drawing.Font("Segoe UI", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.officeNavigation.Items.AddRange(new DevExpress.XtraBars.Navigation.NavigationBarItem[] {
            this.navHome});
            this.officeNavigation.Location = new System.Drawing.Point(0, 644);
            this.officeNavigation.Name = "officeNavigation";
            this.officeNavigation.Size = new System.Drawing.Size(964, 40);
            this.officeNavigation.TabIndex = 9;
            this.officeNavigation.Text = "navBar";
            // 
            // navHome
            // 
            this.navHome.Name = "navHome";
            this.navHome.Text = "Home";
            // 
            // ModuleContainer
            // 
            this.ModuleContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModuleContainer.Location = new System.Drawing.Point(0, 179);
            this.ModuleContainer.Name = "ModuleContainer";
            this.ModuleContainer.Size = new System.Drawing.Size(964, 465);
            this.ModuleContainer.TabIndex = 10;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 724);
            this.Controls.Add(this.ModuleContainer);
            this.Controls.Add(this.officeNavigation);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbon);
            this.Name = "MainForm";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "BRIRERA Branding GARBETIA";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.BrandMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.officeNavigation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ModuleContainer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageHelp;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem iForum;
        private DevExpress.XtraBars.BarButtonItem iHelp;
        private DevExpress.Utils.Animation.TransitionManager transitionManager;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.Navigation.OfficeNavigationBar officeNavigation;
        private QuabeRa.Xaf.ModuleBase.Controls.ModuleContainer ModuleContainer;
        private DevExpress.XtraBars.Navigation.NavigationBarItem navHome;
        private DevExpress.XtraBars.BarEditItem iFooterLink;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryFooter;
    }
}
