namespace Brander.Modules
{
	partial class ProjectModule
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectModule));
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.iSave = new DevExpress.XtraBars.BarButtonItem();
            this.iDelete = new DevExpress.XtraBars.BarButtonItem();
            this.iClose = new DevExpress.XtraBars.BarButtonItem();
            this.iRun = new DevExpress.XtraBars.BarButtonItem();
            this.iBuildSetup = new DevExpress.XtraBars.BarButtonItem();
            this.iModules = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckedComboBoxEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.iIcon = new DevExpress.XtraBars.BarButtonItem();
            this.iSplashImage = new DevExpress.XtraBars.BarButtonItem();
            this.skinRibbonGalleryBarItem1 = new DevExpress.XtraBars.SkinRibbonGalleryBarItem();
            this.iFormEdit = new DevExpress.XtraBars.BarButtonItem();
            this.iPropertyAdd = new DevExpress.XtraBars.BarButtonItem();
            this.iFormRemove = new DevExpress.XtraBars.BarButtonItem();
            this.iPropertyRemove = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.iOneManyRelationship = new DevExpress.XtraBars.BarButtonItem();
            this.iOneOneRelationship = new DevExpress.XtraBars.BarButtonItem();
            this.iManyManyRelationship = new DevExpress.XtraBars.BarButtonItem();
            this.iEditorEdit = new DevExpress.XtraBars.BarButtonItem();
            this.iEditorAdd = new DevExpress.XtraBars.BarButtonItem();
            this.iEditorRemove = new DevExpress.XtraBars.BarButtonItem();
            this.iFormHyperlinks = new DevExpress.XtraBars.BarButtonItem();
            this.iFormText = new DevExpress.XtraBars.BarButtonItem();
            this.iFormBanner = new DevExpress.XtraBars.BarButtonItem();
            this.iFormBrowser = new DevExpress.XtraBars.BarButtonItem();
            this.iEditorRules = new DevExpress.XtraBars.BarButtonItem();
            this.iEditorItems = new DevExpress.XtraBars.BarButtonItem();
            this.iTrial = new DevExpress.XtraBars.BarButtonItem();
            this.iSplashScreen = new DevExpress.XtraBars.BarButtonItem();
            this.iSelectTool = new DevExpress.XtraBars.BarButtonItem();
            this.iCalcExpression = new DevExpress.XtraBars.BarButtonItem();
            this.iAddToLibrary = new DevExpress.XtraBars.BarButtonItem();
            this.iFormSearch = new DevExpress.XtraBars.BarEditItem();
            this.repFormSearch = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.iLayoutRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.iPanTool = new DevExpress.XtraBars.BarButtonItem();
            this.iZoomSub = new DevExpress.XtraBars.BarSubItem();
            this.iZoomIn = new DevExpress.XtraBars.BarButtonItem();
            this.iZoomOut = new DevExpress.XtraBars.BarButtonItem();
            this.iFormOptions = new DevExpress.XtraBars.BarSubItem();
            this.iShowListDetail = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.iForms = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageCategory1 = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.pageHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.controlPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repFormSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.iSave,
            this.iDelete,
            this.iClose,
            this.iRun,
            this.iBuildSetup,
            this.iModules,
            this.iIcon,
            this.iSplashImage,
            this.skinRibbonGalleryBarItem1,
            this.iFormEdit,
            this.iPropertyAdd,
            this.iFormRemove,
            this.iPropertyRemove,
            this.barButtonItem1,
            this.iOneManyRelationship,
            this.iOneOneRelationship,
            this.iManyManyRelationship,
            this.iEditorEdit,
            this.iEditorAdd,
            this.iEditorRemove,
            this.iFormHyperlinks,
            this.iFormText,
            this.iFormBanner,
            this.iFormBrowser,
            this.iEditorRules,
            this.iEditorItems,
            this.iTrial,
            this.iSplashScreen,
            this.iSelectTool,
            this.iCalcExpression,
            this.iAddToLibrary,
            this.iFormSearch,
            this.iLayoutRefresh,
            this.iPanTool,
            this.iZoomSub,
            this.iZoomIn,
            this.iZoomOut,
            this.iFormOptions,
            this.barButtonItem2,
            this.iShowListDetail,
            this.iForms});
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 46;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.ribbonPageCategory1});
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.pageHome});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckedComboBoxEdit1,
            this.repFormSearch});
            this.ribbonControl.Size = new System.Drawing.Size(984, 145);
            this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // iSave
            // 
            this.iSave.Caption = "Save";
            this.iSave.Id = 1;
            this.iSave.Name = "iSave";
            // 
            // iDelete
            // 
            this.iDelete.Caption = "Delete";
            this.iDelete.Id = 2;
            this.iDelete.Name = "iDelete";
            // 
            // iClose
            // 
            this.iClose.Caption = "Close";
            this.iClose.Id = 3;
            this.iClose.Name = "iClose";
            this.iClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iClose_ItemClick);
            // 
            // iRun
            // 
            this.iRun.Caption = "Run";
            this.iRun.Id = 4;
            this.iRun.Name = "iRun";
            // 
            // iBuildSetup
            // 
            this.iBuildSetup.Caption = "Create Setup";
            this.iBuildSetup.Id = 5;
            this.iBuildSetup.Name = "iBuildSetup";
            // 
            // iModules
            // 
            this.iModules.Caption = "Modules";
            this.iModules.Edit = this.repositoryItemCheckedComboBoxEdit1;
            this.iModules.Id = 6;
            this.iModules.Name = "iModules";
            // 
            // repositoryItemCheckedComboBoxEdit1
            // 
            this.repositoryItemCheckedComboBoxEdit1.AutoHeight = false;
            this.repositoryItemCheckedComboBoxEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemCheckedComboBoxEdit1.Name = "repositoryItemCheckedComboBoxEdit1";
            // 
            // iIcon
            // 
            this.iIcon.Caption = "Icon";
            this.iIcon.Id = 7;
            this.iIcon.Name = "iIcon";
            // 
            // iSplashImage
            // 
            this.iSplashImage.Caption = "Splash Image";
            this.iSplashImage.Id = 8;
            this.iSplashImage.Name = "iSplashImage";
            // 
            // skinRibbonGalleryBarItem1
            // 
            this.skinRibbonGalleryBarItem1.Caption = "skinRibbonGalleryBarItem1";
            this.skinRibbonGalleryBarItem1.Id = 9;
            this.skinRibbonGalleryBarItem1.Name = "skinRibbonGalleryBarItem1";
            // 
            // iFormEdit
            // 
            this.iFormEdit.Caption = "Edit";
            this.iFormEdit.Id = 10;
            this.iFormEdit.Name = "iFormEdit";
            // 
            // iPropertyAdd
            // 
            this.iPropertyAdd.Caption = "Add";
            this.iPropertyAdd.Id = 15;
            this.iPropertyAdd.Name = "iPropertyAdd";
            // 
            // iFormRemove
            // 
            this.iFormRemove.Caption = "Remove";
            this.iFormRemove.Id = 16;
            this.iFormRemove.Name = "iFormRemove";
            // 
            // iPropertyRemove
            // 
            this.iPropertyRemove.Caption = "Remove";
            this.iPropertyRemove.Id = 17;
            this.iPropertyRemove.Name = "iPropertyRemove";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 18;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // iOneManyRelationship
            // 
            this.iOneManyRelationship.Caption = "One To Many";
            this.iOneManyRelationship.Id = 19;
            this.iOneManyRelationship.Name = "iOneManyRelationship";
            // 
            // iOneOneRelationship
            // 
            this.iOneOneRelationship.Caption = "One To One";
            this.iOneOneRelationship.Id = 20;
            this.iOneOneRelationship.Name = "iOneOneRelationship";
            // 
            // iManyManyRelationship
            // 
            this.iManyManyRelationship.Caption = "Many To Many";
            this.iManyManyRelationship.Id = 21;
            this.iManyManyRelationship.Name = "iManyManyRelationship";
            // 
            // iEditorEdit
            // 
            this.iEditorEdit.Caption = "Edit";
            this.iEditorEdit.Id = 22;
            this.iEditorEdit.Name = "iEditorEdit";
            // 
            // iEditorAdd
            // 
            this.iEditorAdd.Caption = "Add";
            this.iEditorAdd.Id = 23;
            this.iEditorAdd.Name = "iEditorAdd";
            // 
            // iEditorRemove
            // 
            this.iEditorRemove.Caption = "Remove";
            this.iEditorRemove.Id = 24;
            this.iEditorRemove.Name = "iEditorRemove";
            // 
            // iFormHyperlinks
            // 
            this.iFormHyperlinks.Caption = "Hyperlinks";
            this.iFormHyperlinks.Id = 25;
            this.iFormHyperlinks.Name = "iFormHyperlinks";
            // 
            // iFormText
            // 
            this.iFormText.Caption = "Text";
            this.iFormText.Id = 26;
            this.iFormText.Name = "iFormText";
            // 
            // iFormBanner
            // 
            this.iFormBanner.Caption = "Images";
            this.iFormBanner.Id = 27;
            this.iFormBanner.Name = "iFormBanner";
            // 
            // iFormBrowser
            // 
            this.iFormBrowser.Caption = "Browser";
            this.iFormBrowser.Id = 28;
            this.iFormBrowser.Name = "iFormBrowser";
            // 
            // iEditorRules
            // 
            this.iEditorRules.Caption = "Rules";
            this.iEditorRules.Id = 29;
            this.iEditorRules.Name = "iEditorRules";
            // 
            // iEditorItems
            // 
            this.iEditorItems.Caption = "Items";
            this.iEditorItems.Id = 30;
            this.iEditorItems.Name = "iEditorItems";
            // 
            // iTrial
            // 
            this.iTrial.Caption = "Trial";
            this.iTrial.Id = 31;
            this.iTrial.Name = "iTrial";
            // 
            // iSplashScreen
            // 
            this.iSplashScreen.Caption = "Splash";
            this.iSplashScreen.Id = 32;
            this.iSplashScreen.Name = "iSplashScreen";
            // 
            // iSelectTool
            // 
            this.iSelectTool.Caption = "Select";
            this.iSelectTool.Id = 33;
            this.iSelectTool.Name = "iSelectTool";
            // 
            // iCalcExpression
            // 
            this.iCalcExpression.Caption = "Formula";
            this.iCalcExpression.Id = 34;
            this.iCalcExpression.Name = "iCalcExpression";
            // 
            // iAddToLibrary
            // 
            this.iAddToLibrary.Caption = "Add to Library";
            this.iAddToLibrary.Id = 35;
            this.iAddToLibrary.Name = "iAddToLibrary";
            // 
            // iFormSearch
            // 
            this.iFormSearch.Edit = this.repFormSearch;
            this.iFormSearch.EditWidth = 150;
            this.iFormSearch.Id = 36;
            this.iFormSearch.Name = "iFormSearch";
            // 
            // repFormSearch
            // 
            this.repFormSearch.AutoHeight = false;
            this.repFormSearch.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.repFormSearch.Name = "repFormSearch";
            this.repFormSearch.ShowDefaultButtonsMode = DevExpress.XtraEditors.Repository.ShowDefaultButtonsMode.AutoShowClear;
            // 
            // iLayoutRefresh
            // 
            this.iLayoutRefresh.Caption = "Refresh";
            this.iLayoutRefresh.Id = 37;
            this.iLayoutRefresh.Name = "iLayoutRefresh";
            // 
            // iPanTool
            // 
            this.iPanTool.Caption = "Pan";
            this.iPanTool.Id = 38;
            this.iPanTool.Name = "iPanTool";
            // 
            // iZoomSub
            // 
            this.iZoomSub.Caption = "Zoom";
            this.iZoomSub.Id = 39;
            this.iZoomSub.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoomIn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoomOut)});
            this.iZoomSub.Name = "iZoomSub";
            // 
            // iZoomIn
            // 
            this.iZoomIn.Caption = "Zoom In";
            this.iZoomIn.Id = 40;
            this.iZoomIn.Name = "iZoomIn";
            // 
            // iZoomOut
            // 
            this.iZoomOut.Caption = "Zoom Out";
            this.iZoomOut.Id = 41;
            this.iZoomOut.Name = "iZoomOut";
            // 
            // iFormOptions
            // 
            this.iFormOptions.Caption = "Options";
            this.iFormOptions.Id = 42;
            this.iFormOptions.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("iFormOptions.ImageOptions.Image")));
            this.iFormOptions.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("iFormOptions.ImageOptions.LargeImage")));
            this.iFormOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iShowListDetail, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.iFormOptions.Name = "iFormOptions";
            // 
            // iShowListDetail
            // 
            this.iShowListDetail.Caption = "Show List and Detail";
            this.iShowListDetail.Id = 44;
            this.iShowListDetail.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("iShowListDetail.ImageOptions.Image")));
            this.iShowListDetail.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("iShowListDetail.ImageOptions.LargeImage")));
            this.iShowListDetail.Name = "iShowListDetail";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "barButtonItem2";
            this.barButtonItem2.Id = 43;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // iForms
            // 
            this.iForms.Caption = "Forms";
            this.iForms.Id = 45;
            this.iForms.Name = "iForms";
            // 
            // ribbonPageCategory1
            // 
            this.ribbonPageCategory1.Name = "ribbonPageCategory1";
            this.ribbonPageCategory1.Text = "ribbonPageCategory1";
            // 
            // pageHome
            // 
            this.pageHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup4,
            this.ribbonPageGroup3,
            this.ribbonPageGroup2});
            this.pageHome.MergeOrder = 0;
            this.pageHome.Name = "pageHome";
            this.pageHome.Text = "Home";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.AllowTextClipping = false;
            this.ribbonPageGroup1.ItemLinks.Add(this.iSave);
            this.ribbonPageGroup1.ItemLinks.Add(this.iClose);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Common";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.AllowTextClipping = false;
            this.ribbonPageGroup4.ItemLinks.Add(this.iForms);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Forms";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.AllowTextClipping = false;
            this.ribbonPageGroup3.ItemLinks.Add(this.iRun);
            this.ribbonPageGroup3.ItemLinks.Add(this.iTrial);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Options";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.AllowTextClipping = false;
            this.ribbonPageGroup2.ItemLinks.Add(this.iBuildSetup);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Build";
            // 
            // controlPanel
            // 
            this.controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPanel.Location = new System.Drawing.Point(0, 145);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.Size = new System.Drawing.Size(984, 628);
            this.controlPanel.TabIndex = 1;
            // 
            // ProjectModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controlPanel);
            this.Controls.Add(this.ribbonControl);
            this.Name = "ProjectModule";
            this.Size = new System.Drawing.Size(984, 773);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repFormSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlPanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage pageHome;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem iSave;
        private DevExpress.XtraBars.BarButtonItem iDelete;
        private DevExpress.XtraBars.BarButtonItem iClose;
        private DevExpress.XtraBars.BarButtonItem iRun;
        private DevExpress.XtraBars.BarButtonItem iBuildSetup;
        private DevExpress.XtraBars.BarEditItem iModules;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEdit1;
        private DevExpress.XtraBars.BarButtonItem iIcon;
        private DevExpress.XtraBars.BarButtonItem iSplashImage;
        private DevExpress.XtraBars.SkinRibbonGalleryBarItem skinRibbonGalleryBarItem1;
        private DevExpress.XtraBars.BarButtonItem iFormEdit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem iPropertyAdd;
        private DevExpress.XtraBars.BarButtonItem iFormRemove;
        private DevExpress.XtraBars.BarButtonItem iPropertyRemove;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem iOneManyRelationship;
        private DevExpress.XtraBars.BarButtonItem iOneOneRelationship;
        private DevExpress.XtraBars.BarButtonItem iManyManyRelationship;
        private DevExpress.XtraBars.BarButtonItem iEditorEdit;
        private DevExpress.XtraBars.BarButtonItem iEditorAdd;
        private DevExpress.XtraBars.BarButtonItem iEditorRemove;
        private DevExpress.XtraBars.BarButtonItem iFormHyperlinks;
        private DevExpress.XtraBars.BarButtonItem iFormText;
        private DevExpress.XtraBars.BarButtonItem iFormBanner;
        private DevExpress.XtraBars.BarButtonItem iFormBrowser;
        private DevExpress.XtraBars.BarButtonItem iEditorRules;
        private DevExpress.XtraBars.BarButtonItem iEditorItems;
        private DevExpress.XtraBars.BarButtonItem iTrial;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem iSplashScreen;
        private DevExpress.XtraBars.BarButtonItem iSelectTool;
        private DevExpress.XtraBars.BarButtonItem iCalcExpression;
        private DevExpress.XtraBars.BarButtonItem iAddToLibrary;
        private DevExpress.XtraBars.BarEditItem iFormSearch;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl repFormSearch;
        private DevExpress.XtraBars.BarButtonItem iLayoutRefresh;
        private DevExpress.XtraBars.BarButtonItem iPanTool;
        private DevExpress.XtraBars.BarSubItem iZoomSub;
        private DevExpress.XtraBars.BarButtonItem iZoomIn;
        private DevExpress.XtraBars.BarButtonItem iZoomOut;
        private DevExpress.XtraBars.BarSubItem iFormOptions;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarCheckItem iShowListDetail;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory1;
        private DevExpress.XtraBars.BarButtonItem iForms;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraEditors.PanelControl controlPanel;
	}
}
