namespace QuabeRa.Desktop.Common.Controls
{
    partial class GraphicControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Neodynamic.SDK.ImageElement image = new Neodynamic.SDK.ImageElement();

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            image = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem1 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem2 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem3 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem4 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            DevExpress.XtraBars.Ribbon.GalleryItem galleryItem5 = new DevExpress.XtraBars.Ribbon.GalleryItem();
            this.groupEffects = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.elementPerspective = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentPerspective = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.lblPerspectiveAngle = new DevExpress.XtraEditors.LabelControl();
            this.grpPerspective = new DevExpress.XtraEditors.RadioGroup();
            this.zmPerspectiveAngle = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.elementPerspectiveShadow = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentPerspectiveShadow = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.lblPerWidth = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.clrPerspectiveColor = new DevExpress.XtraEditors.ColorEdit();
            this.zmPerWidth = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.zmPerShadowLength = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.lblPerAngle = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.lblPerShadowLength = new DevExpress.XtraEditors.LabelControl();
            this.zmPerAngle = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.zmPerSoftness = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.lblPerSoftness = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.elementDropShadow = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentDropShadow = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.btnDropShadowCreate = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.btnDropShadowRemove = new DevExpress.XtraEditors.SimpleButton();
            this.zmDropShadowSoftness = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.lblDropShadowOpacity = new DevExpress.XtraEditors.LabelControl();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.lblDropShadowSoftness = new DevExpress.XtraEditors.LabelControl();
            this.zmDropShadowOpacity = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.zmDropShadowAngle = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.clrDropShadow = new DevExpress.XtraEditors.ColorEdit();
            this.lblDropShadowAngle = new DevExpress.XtraEditors.LabelControl();
            this.elementReflection = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentReflection = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.lblPercentageReflection = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.zmReflectionOpacity = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.zmReflectionPercentage = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.lblOpacityReflection = new DevExpress.XtraEditors.LabelControl();
            this.elementRoundedCorners = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentRoundedCorners = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.lblRound = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.zmRound = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.elementPolaroid = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentPolaroid = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.clrPolaroidBackground = new DevExpress.XtraEditors.ColorEdit();
            this.clrPolaroidBorder = new DevExpress.XtraEditors.ColorEdit();
            this.btnPolaroidRemove = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.btnPolaroidCreate = new DevExpress.XtraEditors.SimpleButton();
            this.clrPolaroidForecolor = new DevExpress.XtraEditors.ColorEdit();
            this.chkPolaroidFontBold = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.fntPolaroidFont = new DevExpress.XtraEditors.FontEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.txtPolaroidText = new DevExpress.XtraEditors.TextEdit();
            this.elementMailStamp = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentMailStamp = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.chkStampBorder = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.clrStampBorder = new DevExpress.XtraEditors.ColorEdit();
            this.txtStampBorderWidth = new DevExpress.XtraEditors.SpinEdit();
            this.btnStampRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnStampCreate = new DevExpress.XtraEditors.SimpleButton();
            this.clrStampFore = new DevExpress.XtraEditors.ColorEdit();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.elementFilmStrip = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentFilmStrip = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.txtFilmRoundness = new DevExpress.XtraEditors.SpinEdit();
            this.btnFilmRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnFilmCreate = new DevExpress.XtraEditors.SimpleButton();
            this.groupRotateFlip = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.elementRotate = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentRotate = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.lblRotate = new DevExpress.XtraEditors.LabelControl();
            this.zmRotate = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.elementFlip = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentFlip = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.btnVertical = new DevExpress.XtraEditors.SimpleButton();
            this.btnHorizontal = new DevExpress.XtraEditors.SimpleButton();
            this.groupBrightnessContrast = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.elementBackgroundColor = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentBackground = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.clrBackground = new DevExpress.XtraEditors.ColorEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.elementBrightness = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentBrightness = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.zmBrightness = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.lbBrightness = new DevExpress.XtraEditors.LabelControl();
            this.elementContrast = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentContrast = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.zmContrast = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.lblContrast = new DevExpress.XtraEditors.LabelControl();
            this.elementGamma = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentGamma = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.lblGamma = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.zmGamma = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.elementOpacity = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentOpacity = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.lblOpacity = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.zmOpacity = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.groupProperties = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.elementScale = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentScale = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.lblScale = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.zmScale = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.elementHue = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentHue = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.lblLightness = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.zmLightness = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.zmHueAngle = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.lblHueAngle = new DevExpress.XtraEditors.LabelControl();
            this.lblSaturation = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.lblHue = new DevExpress.XtraEditors.LabelControl();
            this.zmHue = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.zmSaturation = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.elementFilters = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.contentFilters = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            this.galleryFilters = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient1 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.accordionControl1 = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.pctImage = new QuabeRa.Desktop.Common.Controls.GraphicEdit();
            this.contentPerspective.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpPerspective.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerspectiveAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerspectiveAngle.Properties)).BeginInit();
            this.contentPerspectiveShadow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clrPerspectiveColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerShadowLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerShadowLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerAngle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerSoftness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerSoftness.Properties)).BeginInit();
            this.contentDropShadow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmDropShadowSoftness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmDropShadowSoftness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmDropShadowOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmDropShadowOpacity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmDropShadowAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmDropShadowAngle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrDropShadow.Properties)).BeginInit();
            this.contentReflection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmReflectionOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmReflectionOpacity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmReflectionPercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmReflectionPercentage.Properties)).BeginInit();
            this.contentRoundedCorners.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmRound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmRound.Properties)).BeginInit();
            this.contentPolaroid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clrPolaroidBackground.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrPolaroidBorder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrPolaroidForecolor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPolaroidFontBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fntPolaroidFont.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPolaroidText.Properties)).BeginInit();
            this.contentMailStamp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkStampBorder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrStampBorder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStampBorderWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrStampFore.Properties)).BeginInit();
            this.contentFilmStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilmRoundness.Properties)).BeginInit();
            this.contentRotate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmRotate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmRotate.Properties)).BeginInit();
            this.contentFlip.SuspendLayout();
            this.contentBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clrBackground.Properties)).BeginInit();
            this.contentBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmBrightness.Properties)).BeginInit();
            this.contentContrast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmContrast.Properties)).BeginInit();
            this.contentGamma.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmGamma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmGamma.Properties)).BeginInit();
            this.contentOpacity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmOpacity.Properties)).BeginInit();
            this.contentScale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmScale.Properties)).BeginInit();
            this.contentHue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmLightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmLightness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmHueAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmHueAngle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmHue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmHue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmSaturation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmSaturation.Properties)).BeginInit();
            this.contentFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galleryFilters)).BeginInit();
            this.galleryFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).BeginInit();
            this.accordionControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            this.navBarControl1.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctImage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupEffects
            // 
            this.groupEffects.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.elementPerspective,
            this.elementPerspectiveShadow,
            this.elementDropShadow,
            this.elementReflection,
            this.elementRoundedCorners,
            this.elementPolaroid,
            this.elementMailStamp,
            this.elementFilmStrip});
            this.groupEffects.Name = "groupEffects";
            this.groupEffects.Text = "Effects";
            // 
            // elementPerspective
            // 
            this.elementPerspective.ContentContainer = this.contentPerspective;
            this.elementPerspective.Name = "elementPerspective";
            this.elementPerspective.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementPerspective.Text = "Perspective";
            // 
            // contentPerspective
            // 
            this.contentPerspective.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentPerspective.Appearance.Options.UseBackColor = true;
            this.contentPerspective.Controls.Add(this.lblPerspectiveAngle);
            this.contentPerspective.Controls.Add(this.grpPerspective);
            this.contentPerspective.Controls.Add(this.zmPerspectiveAngle);
            this.contentPerspective.Name = "contentPerspective";
            this.contentPerspective.Size = new System.Drawing.Size(412, 120);
            this.contentPerspective.TabIndex = 17;
            // 
            // lblPerspectiveAngle
            // 
            this.lblPerspectiveAngle.Location = new System.Drawing.Point(364, 45);
            this.lblPerspectiveAngle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblPerspectiveAngle.Name = "lblPerspectiveAngle";
            this.lblPerspectiveAngle.Size = new System.Drawing.Size(7, 16);
            this.lblPerspectiveAngle.TabIndex = 14;
            this.lblPerspectiveAngle.Text = "0";
            // 
            // grpPerspective
            // 
            this.grpPerspective.EditValue = "left";
            this.grpPerspective.Location = new System.Drawing.Point(34, 22);
            this.grpPerspective.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpPerspective.Name = "grpPerspective";
            this.grpPerspective.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("left", "Left"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("right", "Right")});
            this.grpPerspective.Size = new System.Drawing.Size(156, 39);
            this.grpPerspective.TabIndex = 0;
            this.grpPerspective.SelectedIndexChanged += new System.EventHandler(this.grpPerspective_SelectedIndexChanged);
            // 
            // zmPerspectiveAngle
            // 
            this.zmPerspectiveAngle.EditValue = null;
            this.zmPerspectiveAngle.Location = new System.Drawing.Point(34, 69);
            this.zmPerspectiveAngle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmPerspectiveAngle.Name = "zmPerspectiveAngle";
            this.zmPerspectiveAngle.Properties.Maximum = 90;
            this.zmPerspectiveAngle.Properties.Middle = 5;
            this.zmPerspectiveAngle.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmPerspectiveAngle.Size = new System.Drawing.Size(341, 23);
            this.zmPerspectiveAngle.TabIndex = 12;
            this.zmPerspectiveAngle.EditValueChanged += new System.EventHandler(this.zmPerspectiveAngle_EditValueChanged);
            this.zmPerspectiveAngle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmPerspectiveAngle_MouseUp);
            // 
            // elementPerspectiveShadow
            // 
            this.elementPerspectiveShadow.ContentContainer = this.contentPerspectiveShadow;
            this.elementPerspectiveShadow.Name = "elementPerspectiveShadow";
            this.elementPerspectiveShadow.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementPerspectiveShadow.Text = "Perspective Shadow";
            // 
            // contentPerspectiveShadow
            // 
            this.contentPerspectiveShadow.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentPerspectiveShadow.Appearance.Options.UseBackColor = true;
            this.contentPerspectiveShadow.Controls.Add(this.lblPerWidth);
            this.contentPerspectiveShadow.Controls.Add(this.labelControl2);
            this.contentPerspectiveShadow.Controls.Add(this.labelControl19);
            this.contentPerspectiveShadow.Controls.Add(this.clrPerspectiveColor);
            this.contentPerspectiveShadow.Controls.Add(this.zmPerWidth);
            this.contentPerspectiveShadow.Controls.Add(this.zmPerShadowLength);
            this.contentPerspectiveShadow.Controls.Add(this.lblPerAngle);
            this.contentPerspectiveShadow.Controls.Add(this.labelControl17);
            this.contentPerspectiveShadow.Controls.Add(this.labelControl21);
            this.contentPerspectiveShadow.Controls.Add(this.lblPerShadowLength);
            this.contentPerspectiveShadow.Controls.Add(this.zmPerAngle);
            this.contentPerspectiveShadow.Controls.Add(this.zmPerSoftness);
            this.contentPerspectiveShadow.Controls.Add(this.lblPerSoftness);
            this.contentPerspectiveShadow.Controls.Add(this.labelControl15);
            this.contentPerspectiveShadow.Name = "contentPerspectiveShadow";
            this.contentPerspectiveShadow.Size = new System.Drawing.Size(412, 296);
            this.contentPerspectiveShadow.TabIndex = 18;
            // 
            // lblPerWidth
            // 
            this.lblPerWidth.Location = new System.Drawing.Point(365, 226);
            this.lblPerWidth.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblPerWidth.Name = "lblPerWidth";
            this.lblPerWidth.Size = new System.Drawing.Size(7, 16);
            this.lblPerWidth.TabIndex = 34;
            this.lblPerWidth.Text = "0";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(32, 13);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(80, 16);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Shadow Color";
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(35, 226);
            this.labelControl19.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(33, 16);
            this.labelControl19.TabIndex = 33;
            this.labelControl19.Text = "Width";
            // 
            // clrPerspectiveColor
            // 
            this.clrPerspectiveColor.EditValue = System.Drawing.Color.Gray;
            this.clrPerspectiveColor.Location = new System.Drawing.Point(137, 10);
            this.clrPerspectiveColor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clrPerspectiveColor.Name = "clrPerspectiveColor";
            this.clrPerspectiveColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clrPerspectiveColor.Size = new System.Drawing.Size(174, 22);
            this.clrPerspectiveColor.TabIndex = 0;
            this.clrPerspectiveColor.EditValueChanged += new System.EventHandler(this.clrPerspectiveColor_EditValueChanged);
            // 
            // zmPerWidth
            // 
            this.zmPerWidth.EditValue = null;
            this.zmPerWidth.Location = new System.Drawing.Point(35, 251);
            this.zmPerWidth.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmPerWidth.Name = "zmPerWidth";
            this.zmPerWidth.Properties.Maximum = 300;
            this.zmPerWidth.Properties.Middle = 5;
            this.zmPerWidth.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmPerWidth.Size = new System.Drawing.Size(341, 23);
            this.zmPerWidth.TabIndex = 32;
            this.zmPerWidth.EditValueChanged += new System.EventHandler(this.zmPerWidth_EditValueChanged);
            this.zmPerWidth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmPerWidth_MouseUp);
            // 
            // zmPerShadowLength
            // 
            this.zmPerShadowLength.EditValue = null;
            this.zmPerShadowLength.Location = new System.Drawing.Point(35, 74);
            this.zmPerShadowLength.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmPerShadowLength.Name = "zmPerShadowLength";
            this.zmPerShadowLength.Properties.Maximum = 100;
            this.zmPerShadowLength.Properties.Middle = 5;
            this.zmPerShadowLength.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmPerShadowLength.Size = new System.Drawing.Size(341, 23);
            this.zmPerShadowLength.TabIndex = 23;
            this.zmPerShadowLength.EditValueChanged += new System.EventHandler(this.zmPerShadowLength_EditValueChanged);
            this.zmPerShadowLength.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmPerShadowLength_MouseUp);
            // 
            // lblPerAngle
            // 
            this.lblPerAngle.Location = new System.Drawing.Point(365, 167);
            this.lblPerAngle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblPerAngle.Name = "lblPerAngle";
            this.lblPerAngle.Size = new System.Drawing.Size(7, 16);
            this.lblPerAngle.TabIndex = 31;
            this.lblPerAngle.Text = "0";
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(35, 49);
            this.labelControl17.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(88, 16);
            this.labelControl17.TabIndex = 24;
            this.labelControl17.Text = "Shadow Length";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(35, 167);
            this.labelControl21.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(32, 16);
            this.labelControl21.TabIndex = 30;
            this.labelControl21.Text = "Angle";
            // 
            // lblPerShadowLength
            // 
            this.lblPerShadowLength.Location = new System.Drawing.Point(365, 49);
            this.lblPerShadowLength.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblPerShadowLength.Name = "lblPerShadowLength";
            this.lblPerShadowLength.Size = new System.Drawing.Size(7, 16);
            this.lblPerShadowLength.TabIndex = 25;
            this.lblPerShadowLength.Text = "0";
            // 
            // zmPerAngle
            // 
            this.zmPerAngle.EditValue = null;
            this.zmPerAngle.Location = new System.Drawing.Point(35, 192);
            this.zmPerAngle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmPerAngle.Name = "zmPerAngle";
            this.zmPerAngle.Properties.Maximum = 100;
            this.zmPerAngle.Properties.Middle = 5;
            this.zmPerAngle.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmPerAngle.Size = new System.Drawing.Size(341, 23);
            this.zmPerAngle.TabIndex = 29;
            this.zmPerAngle.EditValueChanged += new System.EventHandler(this.zmPerAngle_EditValueChanged);
            this.zmPerAngle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmPerAngle_MouseUp);
            // 
            // zmPerSoftness
            // 
            this.zmPerSoftness.EditValue = null;
            this.zmPerSoftness.Location = new System.Drawing.Point(35, 133);
            this.zmPerSoftness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmPerSoftness.Name = "zmPerSoftness";
            this.zmPerSoftness.Properties.Maximum = 100;
            this.zmPerSoftness.Properties.Middle = 5;
            this.zmPerSoftness.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmPerSoftness.Size = new System.Drawing.Size(341, 23);
            this.zmPerSoftness.TabIndex = 26;
            this.zmPerSoftness.EditValueChanged += new System.EventHandler(this.zmPerSoftness_EditValueChanged);
            this.zmPerSoftness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmPerSoftness_MouseUp);
            // 
            // lblPerSoftness
            // 
            this.lblPerSoftness.Location = new System.Drawing.Point(365, 108);
            this.lblPerSoftness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblPerSoftness.Name = "lblPerSoftness";
            this.lblPerSoftness.Size = new System.Drawing.Size(7, 16);
            this.lblPerSoftness.TabIndex = 28;
            this.lblPerSoftness.Text = "0";
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(35, 108);
            this.labelControl15.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(49, 16);
            this.labelControl15.TabIndex = 27;
            this.labelControl15.Text = "Softness";
            // 
            // elementDropShadow
            // 
            this.elementDropShadow.ContentContainer = this.contentDropShadow;
            this.elementDropShadow.Name = "elementDropShadow";
            this.elementDropShadow.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementDropShadow.Text = "Drop Shadow";
            // 
            // contentDropShadow
            // 
            this.contentDropShadow.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentDropShadow.Appearance.Options.UseBackColor = true;
            this.contentDropShadow.Controls.Add(this.btnDropShadowCreate);
            this.contentDropShadow.Controls.Add(this.labelControl33);
            this.contentDropShadow.Controls.Add(this.btnDropShadowRemove);
            this.contentDropShadow.Controls.Add(this.zmDropShadowSoftness);
            this.contentDropShadow.Controls.Add(this.lblDropShadowOpacity);
            this.contentDropShadow.Controls.Add(this.labelControl30);
            this.contentDropShadow.Controls.Add(this.labelControl35);
            this.contentDropShadow.Controls.Add(this.lblDropShadowSoftness);
            this.contentDropShadow.Controls.Add(this.zmDropShadowOpacity);
            this.contentDropShadow.Controls.Add(this.zmDropShadowAngle);
            this.contentDropShadow.Controls.Add(this.labelControl32);
            this.contentDropShadow.Controls.Add(this.clrDropShadow);
            this.contentDropShadow.Controls.Add(this.lblDropShadowAngle);
            this.contentDropShadow.Name = "contentDropShadow";
            this.contentDropShadow.Size = new System.Drawing.Size(412, 289);
            this.contentDropShadow.TabIndex = 13;
            // 
            // btnDropShadowCreate
            // 
            this.btnDropShadowCreate.Location = new System.Drawing.Point(152, 223);
            this.btnDropShadowCreate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDropShadowCreate.Name = "btnDropShadowCreate";
            this.btnDropShadowCreate.Size = new System.Drawing.Size(83, 44);
            this.btnDropShadowCreate.TabIndex = 45;
            this.btnDropShadowCreate.Text = "Create";
            this.btnDropShadowCreate.Click += new System.EventHandler(this.btnDropShadowCreate_Click);
            // 
            // labelControl33
            // 
            this.labelControl33.Location = new System.Drawing.Point(33, 20);
            this.labelControl33.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(100, 16);
            this.labelControl33.TabIndex = 27;
            this.labelControl33.Text = "Background Color";
            // 
            // btnDropShadowRemove
            // 
            this.btnDropShadowRemove.Location = new System.Drawing.Point(272, 223);
            this.btnDropShadowRemove.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDropShadowRemove.Name = "btnDropShadowRemove";
            this.btnDropShadowRemove.Size = new System.Drawing.Size(83, 44);
            this.btnDropShadowRemove.TabIndex = 46;
            this.btnDropShadowRemove.Text = "Remove";
            this.btnDropShadowRemove.Click += new System.EventHandler(this.btnDropShadowRemove_Click);
            // 
            // zmDropShadowSoftness
            // 
            this.zmDropShadowSoftness.EditValue = null;
            this.zmDropShadowSoftness.Location = new System.Drawing.Point(33, 186);
            this.zmDropShadowSoftness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmDropShadowSoftness.Name = "zmDropShadowSoftness";
            this.zmDropShadowSoftness.Properties.Maximum = 100;
            this.zmDropShadowSoftness.Properties.Middle = 5;
            this.zmDropShadowSoftness.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmDropShadowSoftness.Size = new System.Drawing.Size(341, 23);
            this.zmDropShadowSoftness.TabIndex = 20;
            this.zmDropShadowSoftness.EditValueChanged += new System.EventHandler(this.zmDropShadowSoftness_EditValueChanged);
            // 
            // lblDropShadowOpacity
            // 
            this.lblDropShadowOpacity.Location = new System.Drawing.Point(359, 53);
            this.lblDropShadowOpacity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblDropShadowOpacity.Name = "lblDropShadowOpacity";
            this.lblDropShadowOpacity.Size = new System.Drawing.Size(21, 16);
            this.lblDropShadowOpacity.TabIndex = 30;
            this.lblDropShadowOpacity.Text = "100";
            // 
            // labelControl30
            // 
            this.labelControl30.Location = new System.Drawing.Point(33, 161);
            this.labelControl30.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(49, 16);
            this.labelControl30.TabIndex = 21;
            this.labelControl30.Text = "Softness";
            // 
            // labelControl35
            // 
            this.labelControl35.Location = new System.Drawing.Point(33, 53);
            this.labelControl35.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(42, 16);
            this.labelControl35.TabIndex = 29;
            this.labelControl35.Text = "Opacity";
            // 
            // lblDropShadowSoftness
            // 
            this.lblDropShadowSoftness.Location = new System.Drawing.Point(362, 161);
            this.lblDropShadowSoftness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblDropShadowSoftness.Name = "lblDropShadowSoftness";
            this.lblDropShadowSoftness.Size = new System.Drawing.Size(7, 16);
            this.lblDropShadowSoftness.TabIndex = 22;
            this.lblDropShadowSoftness.Text = "0";
            // 
            // zmDropShadowOpacity
            // 
            this.zmDropShadowOpacity.EditValue = 100;
            this.zmDropShadowOpacity.Location = new System.Drawing.Point(33, 78);
            this.zmDropShadowOpacity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmDropShadowOpacity.Name = "zmDropShadowOpacity";
            this.zmDropShadowOpacity.Properties.Maximum = 100;
            this.zmDropShadowOpacity.Properties.Middle = 5;
            this.zmDropShadowOpacity.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmDropShadowOpacity.Size = new System.Drawing.Size(341, 23);
            this.zmDropShadowOpacity.TabIndex = 28;
            this.zmDropShadowOpacity.Value = 100;
            this.zmDropShadowOpacity.EditValueChanged += new System.EventHandler(this.zmDropShadowOpacity_EditValueChanged);
            // 
            // zmDropShadowAngle
            // 
            this.zmDropShadowAngle.EditValue = 20;
            this.zmDropShadowAngle.Location = new System.Drawing.Point(32, 132);
            this.zmDropShadowAngle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmDropShadowAngle.Name = "zmDropShadowAngle";
            this.zmDropShadowAngle.Properties.Maximum = 360;
            this.zmDropShadowAngle.Properties.Middle = 5;
            this.zmDropShadowAngle.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmDropShadowAngle.Size = new System.Drawing.Size(341, 23);
            this.zmDropShadowAngle.TabIndex = 23;
            this.zmDropShadowAngle.Value = 20;
            this.zmDropShadowAngle.EditValueChanged += new System.EventHandler(this.zmDropShadowAngle_EditValueChanged);
            // 
            // labelControl32
            // 
            this.labelControl32.Location = new System.Drawing.Point(32, 107);
            this.labelControl32.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(32, 16);
            this.labelControl32.TabIndex = 24;
            this.labelControl32.Text = "Angle";
            // 
            // clrDropShadow
            // 
            this.clrDropShadow.EditValue = System.Drawing.Color.White;
            this.clrDropShadow.Location = new System.Drawing.Point(147, 19);
            this.clrDropShadow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clrDropShadow.Name = "clrDropShadow";
            this.clrDropShadow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clrDropShadow.Size = new System.Drawing.Size(164, 22);
            this.clrDropShadow.TabIndex = 26;
            // 
            // lblDropShadowAngle
            // 
            this.lblDropShadowAngle.Location = new System.Drawing.Point(358, 107);
            this.lblDropShadowAngle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblDropShadowAngle.Name = "lblDropShadowAngle";
            this.lblDropShadowAngle.Size = new System.Drawing.Size(14, 16);
            this.lblDropShadowAngle.TabIndex = 25;
            this.lblDropShadowAngle.Text = "30";
            // 
            // elementReflection
            // 
            this.elementReflection.ContentContainer = this.contentReflection;
            this.elementReflection.Name = "elementReflection";
            this.elementReflection.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementReflection.Text = "Reflection";
            // 
            // contentReflection
            // 
            this.contentReflection.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentReflection.Appearance.Options.UseBackColor = true;
            this.contentReflection.Controls.Add(this.lblPercentageReflection);
            this.contentReflection.Controls.Add(this.labelControl10);
            this.contentReflection.Controls.Add(this.labelControl14);
            this.contentReflection.Controls.Add(this.zmReflectionOpacity);
            this.contentReflection.Controls.Add(this.zmReflectionPercentage);
            this.contentReflection.Controls.Add(this.lblOpacityReflection);
            this.contentReflection.Name = "contentReflection";
            this.contentReflection.Size = new System.Drawing.Size(412, 144);
            this.contentReflection.TabIndex = 14;
            // 
            // lblPercentageReflection
            // 
            this.lblPercentageReflection.Location = new System.Drawing.Point(362, 73);
            this.lblPercentageReflection.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblPercentageReflection.Name = "lblPercentageReflection";
            this.lblPercentageReflection.Size = new System.Drawing.Size(7, 16);
            this.lblPercentageReflection.TabIndex = 22;
            this.lblPercentageReflection.Text = "0";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(33, 14);
            this.labelControl10.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(42, 16);
            this.labelControl10.TabIndex = 18;
            this.labelControl10.Text = "Opacity";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(33, 73);
            this.labelControl14.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(64, 16);
            this.labelControl14.TabIndex = 21;
            this.labelControl14.Text = "Percentage";
            // 
            // zmReflectionOpacity
            // 
            this.zmReflectionOpacity.EditValue = 100;
            this.zmReflectionOpacity.Location = new System.Drawing.Point(33, 39);
            this.zmReflectionOpacity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmReflectionOpacity.Name = "zmReflectionOpacity";
            this.zmReflectionOpacity.Properties.Maximum = 100;
            this.zmReflectionOpacity.Properties.Middle = 5;
            this.zmReflectionOpacity.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmReflectionOpacity.Size = new System.Drawing.Size(341, 23);
            this.zmReflectionOpacity.TabIndex = 17;
            this.zmReflectionOpacity.Value = 100;
            this.zmReflectionOpacity.EditValueChanged += new System.EventHandler(this.zmReflectionOpacity_EditValueChanged);
            this.zmReflectionOpacity.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmReflectionOpacity_MouseUp);
            // 
            // zmReflectionPercentage
            // 
            this.zmReflectionPercentage.EditValue = null;
            this.zmReflectionPercentage.Location = new System.Drawing.Point(33, 98);
            this.zmReflectionPercentage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmReflectionPercentage.Name = "zmReflectionPercentage";
            this.zmReflectionPercentage.Properties.Maximum = 100;
            this.zmReflectionPercentage.Properties.Middle = 5;
            this.zmReflectionPercentage.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmReflectionPercentage.Size = new System.Drawing.Size(341, 23);
            this.zmReflectionPercentage.TabIndex = 20;
            this.zmReflectionPercentage.EditValueChanged += new System.EventHandler(this.zmReflectionPercentage_EditValueChanged);
            this.zmReflectionPercentage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmReflectionPercentage_MouseUp);
            // 
            // lblOpacityReflection
            // 
            this.lblOpacityReflection.Location = new System.Drawing.Point(350, 14);
            this.lblOpacityReflection.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblOpacityReflection.Name = "lblOpacityReflection";
            this.lblOpacityReflection.Size = new System.Drawing.Size(21, 16);
            this.lblOpacityReflection.TabIndex = 19;
            this.lblOpacityReflection.Text = "100";
            // 
            // elementRoundedCorners
            // 
            this.elementRoundedCorners.ContentContainer = this.contentRoundedCorners;
            this.elementRoundedCorners.Name = "elementRoundedCorners";
            this.elementRoundedCorners.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementRoundedCorners.Text = "Rounded Corners";
            // 
            // contentRoundedCorners
            // 
            this.contentRoundedCorners.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentRoundedCorners.Appearance.Options.UseBackColor = true;
            this.contentRoundedCorners.Controls.Add(this.lblRound);
            this.contentRoundedCorners.Controls.Add(this.labelControl6);
            this.contentRoundedCorners.Controls.Add(this.zmRound);
            this.contentRoundedCorners.Name = "contentRoundedCorners";
            this.contentRoundedCorners.Size = new System.Drawing.Size(412, 93);
            this.contentRoundedCorners.TabIndex = 16;
            // 
            // lblRound
            // 
            this.lblRound.Location = new System.Drawing.Point(364, 19);
            this.lblRound.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblRound.Name = "lblRound";
            this.lblRound.Size = new System.Drawing.Size(7, 16);
            this.lblRound.TabIndex = 16;
            this.lblRound.Text = "0";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(34, 19);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(36, 16);
            this.labelControl6.TabIndex = 15;
            this.labelControl6.Text = "Round";
            // 
            // zmRound
            // 
            this.zmRound.EditValue = null;
            this.zmRound.Location = new System.Drawing.Point(34, 43);
            this.zmRound.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmRound.Name = "zmRound";
            this.zmRound.Properties.Maximum = 100;
            this.zmRound.Properties.Middle = 5;
            this.zmRound.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmRound.Size = new System.Drawing.Size(341, 23);
            this.zmRound.TabIndex = 14;
            this.zmRound.EditValueChanged += new System.EventHandler(this.zmRound_EditValueChanged);
            this.zmRound.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmRound_MouseUp);
            // 
            // elementPolaroid
            // 
            this.elementPolaroid.ContentContainer = this.contentPolaroid;
            this.elementPolaroid.Name = "elementPolaroid";
            this.elementPolaroid.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementPolaroid.Text = "Polaroid";
            // 
            // contentPolaroid
            // 
            this.contentPolaroid.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentPolaroid.Appearance.Options.UseBackColor = true;
            this.contentPolaroid.Controls.Add(this.labelControl25);
            this.contentPolaroid.Controls.Add(this.clrPolaroidBackground);
            this.contentPolaroid.Controls.Add(this.clrPolaroidBorder);
            this.contentPolaroid.Controls.Add(this.btnPolaroidRemove);
            this.contentPolaroid.Controls.Add(this.labelControl16);
            this.contentPolaroid.Controls.Add(this.btnPolaroidCreate);
            this.contentPolaroid.Controls.Add(this.clrPolaroidForecolor);
            this.contentPolaroid.Controls.Add(this.chkPolaroidFontBold);
            this.contentPolaroid.Controls.Add(this.labelControl20);
            this.contentPolaroid.Controls.Add(this.labelControl23);
            this.contentPolaroid.Controls.Add(this.fntPolaroidFont);
            this.contentPolaroid.Controls.Add(this.labelControl22);
            this.contentPolaroid.Controls.Add(this.txtPolaroidText);
            this.contentPolaroid.Name = "contentPolaroid";
            this.contentPolaroid.Size = new System.Drawing.Size(412, 283);
            this.contentPolaroid.TabIndex = 10;
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(34, 20);
            this.labelControl25.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(100, 16);
            this.labelControl25.TabIndex = 15;
            this.labelControl25.Text = "Background Color";
            // 
            // clrPolaroidBackground
            // 
            this.clrPolaroidBackground.EditValue = System.Drawing.Color.White;
            this.clrPolaroidBackground.Location = new System.Drawing.Point(150, 17);
            this.clrPolaroidBackground.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clrPolaroidBackground.Name = "clrPolaroidBackground";
            this.clrPolaroidBackground.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clrPolaroidBackground.Size = new System.Drawing.Size(164, 22);
            this.clrPolaroidBackground.TabIndex = 0;
            // 
            // clrPolaroidBorder
            // 
            this.clrPolaroidBorder.EditValue = System.Drawing.Color.Black;
            this.clrPolaroidBorder.Location = new System.Drawing.Point(150, 49);
            this.clrPolaroidBorder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clrPolaroidBorder.Name = "clrPolaroidBorder";
            this.clrPolaroidBorder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clrPolaroidBorder.Size = new System.Drawing.Size(164, 22);
            this.clrPolaroidBorder.TabIndex = 1;
            // 
            // btnPolaroidRemove
            // 
            this.btnPolaroidRemove.Location = new System.Drawing.Point(268, 213);
            this.btnPolaroidRemove.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPolaroidRemove.Name = "btnPolaroidRemove";
            this.btnPolaroidRemove.Size = new System.Drawing.Size(83, 44);
            this.btnPolaroidRemove.TabIndex = 13;
            this.btnPolaroidRemove.Text = "Remove";
            this.btnPolaroidRemove.Click += new System.EventHandler(this.btnPolaroidRemove_Click);
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(34, 52);
            this.labelControl16.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(72, 16);
            this.labelControl16.TabIndex = 1;
            this.labelControl16.Text = "Border Color";
            // 
            // btnPolaroidCreate
            // 
            this.btnPolaroidCreate.Location = new System.Drawing.Point(148, 213);
            this.btnPolaroidCreate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPolaroidCreate.Name = "btnPolaroidCreate";
            this.btnPolaroidCreate.Size = new System.Drawing.Size(83, 44);
            this.btnPolaroidCreate.TabIndex = 12;
            this.btnPolaroidCreate.Text = "Create";
            this.btnPolaroidCreate.Click += new System.EventHandler(this.btnPolaroidCreate_Click);
            // 
            // clrPolaroidForecolor
            // 
            this.clrPolaroidForecolor.EditValue = System.Drawing.Color.White;
            this.clrPolaroidForecolor.Location = new System.Drawing.Point(150, 81);
            this.clrPolaroidForecolor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clrPolaroidForecolor.Name = "clrPolaroidForecolor";
            this.clrPolaroidForecolor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clrPolaroidForecolor.Size = new System.Drawing.Size(164, 22);
            this.clrPolaroidForecolor.TabIndex = 2;
            // 
            // chkPolaroidFontBold
            // 
            this.chkPolaroidFontBold.Location = new System.Drawing.Point(148, 177);
            this.chkPolaroidFontBold.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkPolaroidFontBold.Name = "chkPolaroidFontBold";
            this.chkPolaroidFontBold.Properties.Caption = "Bold Font";
            this.chkPolaroidFontBold.Size = new System.Drawing.Size(87, 20);
            this.chkPolaroidFontBold.TabIndex = 10;
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(34, 84);
            this.labelControl20.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(88, 16);
            this.labelControl20.TabIndex = 3;
            this.labelControl20.Text = "Forecolor Color";
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(34, 148);
            this.labelControl23.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(25, 16);
            this.labelControl23.TabIndex = 7;
            this.labelControl23.Text = "Font";
            // 
            // fntPolaroidFont
            // 
            this.fntPolaroidFont.Location = new System.Drawing.Point(150, 145);
            this.fntPolaroidFont.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fntPolaroidFont.Name = "fntPolaroidFont";
            this.fntPolaroidFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fntPolaroidFont.Properties.NullText = "Arial";
            this.fntPolaroidFont.Size = new System.Drawing.Size(213, 22);
            this.fntPolaroidFont.TabIndex = 6;
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(34, 116);
            this.labelControl22.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(25, 16);
            this.labelControl22.TabIndex = 6;
            this.labelControl22.Text = "Text";
            // 
            // txtPolaroidText
            // 
            this.txtPolaroidText.Location = new System.Drawing.Point(150, 113);
            this.txtPolaroidText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPolaroidText.Name = "txtPolaroidText";
            this.txtPolaroidText.Size = new System.Drawing.Size(213, 22);
            this.txtPolaroidText.TabIndex = 5;
            // 
            // elementMailStamp
            // 
            this.elementMailStamp.ContentContainer = this.contentMailStamp;
            this.elementMailStamp.Name = "elementMailStamp";
            this.elementMailStamp.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementMailStamp.Text = "Mail Stamp";
            // 
            // contentMailStamp
            // 
            this.contentMailStamp.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentMailStamp.Appearance.Options.UseBackColor = true;
            this.contentMailStamp.Controls.Add(this.chkStampBorder);
            this.contentMailStamp.Controls.Add(this.labelControl28);
            this.contentMailStamp.Controls.Add(this.labelControl24);
            this.contentMailStamp.Controls.Add(this.clrStampBorder);
            this.contentMailStamp.Controls.Add(this.txtStampBorderWidth);
            this.contentMailStamp.Controls.Add(this.btnStampRemove);
            this.contentMailStamp.Controls.Add(this.btnStampCreate);
            this.contentMailStamp.Controls.Add(this.clrStampFore);
            this.contentMailStamp.Controls.Add(this.labelControl29);
            this.contentMailStamp.Name = "contentMailStamp";
            this.contentMailStamp.Size = new System.Drawing.Size(412, 220);
            this.contentMailStamp.TabIndex = 11;
            // 
            // chkStampBorder
            // 
            this.chkStampBorder.Location = new System.Drawing.Point(147, 81);
            this.chkStampBorder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkStampBorder.Name = "chkStampBorder";
            this.chkStampBorder.Properties.Caption = "Border";
            this.chkStampBorder.Size = new System.Drawing.Size(87, 20);
            this.chkStampBorder.TabIndex = 33;
            // 
            // labelControl28
            // 
            this.labelControl28.Location = new System.Drawing.Point(33, 16);
            this.labelControl28.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(88, 16);
            this.labelControl28.TabIndex = 20;
            this.labelControl28.Text = "Forecolor Color";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(34, 116);
            this.labelControl24.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(75, 16);
            this.labelControl24.TabIndex = 32;
            this.labelControl24.Text = "Border Width";
            // 
            // clrStampBorder
            // 
            this.clrStampBorder.EditValue = System.Drawing.Color.Black;
            this.clrStampBorder.Location = new System.Drawing.Point(147, 47);
            this.clrStampBorder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clrStampBorder.Name = "clrStampBorder";
            this.clrStampBorder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clrStampBorder.Size = new System.Drawing.Size(164, 22);
            this.clrStampBorder.TabIndex = 20;
            // 
            // txtStampBorderWidth
            // 
            this.txtStampBorderWidth.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtStampBorderWidth.Location = new System.Drawing.Point(147, 113);
            this.txtStampBorderWidth.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtStampBorderWidth.Name = "txtStampBorderWidth";
            this.txtStampBorderWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtStampBorderWidth.Size = new System.Drawing.Size(117, 22);
            this.txtStampBorderWidth.TabIndex = 31;
            // 
            // btnStampRemove
            // 
            this.btnStampRemove.Location = new System.Drawing.Point(272, 159);
            this.btnStampRemove.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnStampRemove.Name = "btnStampRemove";
            this.btnStampRemove.Size = new System.Drawing.Size(83, 44);
            this.btnStampRemove.TabIndex = 40;
            this.btnStampRemove.Text = "Remove";
            this.btnStampRemove.Click += new System.EventHandler(this.btnStampRemove_Click);
            // 
            // btnStampCreate
            // 
            this.btnStampCreate.Location = new System.Drawing.Point(152, 159);
            this.btnStampCreate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnStampCreate.Name = "btnStampCreate";
            this.btnStampCreate.Size = new System.Drawing.Size(83, 44);
            this.btnStampCreate.TabIndex = 39;
            this.btnStampCreate.Text = "Create";
            this.btnStampCreate.Click += new System.EventHandler(this.btnStampCreate_Click);
            // 
            // clrStampFore
            // 
            this.clrStampFore.EditValue = System.Drawing.Color.White;
            this.clrStampFore.Location = new System.Drawing.Point(147, 17);
            this.clrStampFore.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clrStampFore.Name = "clrStampFore";
            this.clrStampFore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clrStampFore.Size = new System.Drawing.Size(164, 22);
            this.clrStampFore.TabIndex = 19;
            // 
            // labelControl29
            // 
            this.labelControl29.Location = new System.Drawing.Point(33, 48);
            this.labelControl29.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(72, 16);
            this.labelControl29.TabIndex = 17;
            this.labelControl29.Text = "Border Color";
            // 
            // elementFilmStrip
            // 
            this.elementFilmStrip.ContentContainer = this.contentFilmStrip;
            this.elementFilmStrip.Name = "elementFilmStrip";
            this.elementFilmStrip.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementFilmStrip.Text = "Film Strip";
            // 
            // contentFilmStrip
            // 
            this.contentFilmStrip.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentFilmStrip.Appearance.Options.UseBackColor = true;
            this.contentFilmStrip.Controls.Add(this.labelControl26);
            this.contentFilmStrip.Controls.Add(this.txtFilmRoundness);
            this.contentFilmStrip.Controls.Add(this.btnFilmRemove);
            this.contentFilmStrip.Controls.Add(this.btnFilmCreate);
            this.contentFilmStrip.Name = "contentFilmStrip";
            this.contentFilmStrip.Size = new System.Drawing.Size(412, 127);
            this.contentFilmStrip.TabIndex = 12;
            // 
            // labelControl26
            // 
            this.labelControl26.Location = new System.Drawing.Point(33, 22);
            this.labelControl26.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(62, 16);
            this.labelControl26.TabIndex = 42;
            this.labelControl26.Text = "Roundness";
            // 
            // txtFilmRoundness
            // 
            this.txtFilmRoundness.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtFilmRoundness.Location = new System.Drawing.Point(147, 20);
            this.txtFilmRoundness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFilmRoundness.Name = "txtFilmRoundness";
            this.txtFilmRoundness.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtFilmRoundness.Size = new System.Drawing.Size(117, 22);
            this.txtFilmRoundness.TabIndex = 41;
            // 
            // btnFilmRemove
            // 
            this.btnFilmRemove.Location = new System.Drawing.Point(272, 65);
            this.btnFilmRemove.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFilmRemove.Name = "btnFilmRemove";
            this.btnFilmRemove.Size = new System.Drawing.Size(83, 44);
            this.btnFilmRemove.TabIndex = 44;
            this.btnFilmRemove.Text = "Remove";
            this.btnFilmRemove.Click += new System.EventHandler(this.btnFilmRemove_Click);
            // 
            // btnFilmCreate
            // 
            this.btnFilmCreate.Location = new System.Drawing.Point(152, 65);
            this.btnFilmCreate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFilmCreate.Name = "btnFilmCreate";
            this.btnFilmCreate.Size = new System.Drawing.Size(83, 44);
            this.btnFilmCreate.TabIndex = 43;
            this.btnFilmCreate.Text = "Create";
            this.btnFilmCreate.Click += new System.EventHandler(this.btnFilmCreate_Click);
            // 
            // groupRotateFlip
            // 
            this.groupRotateFlip.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.elementRotate,
            this.elementFlip});
            this.groupRotateFlip.Name = "groupRotateFlip";
            this.groupRotateFlip.Text = "Rotate/Flip";
            // 
            // elementRotate
            // 
            this.elementRotate.ContentContainer = this.contentRotate;
            this.elementRotate.Name = "elementRotate";
            this.elementRotate.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementRotate.Text = "Rotate";
            // 
            // contentRotate
            // 
            this.contentRotate.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentRotate.Appearance.Options.UseBackColor = true;
            this.contentRotate.Controls.Add(this.labelControl8);
            this.contentRotate.Controls.Add(this.lblRotate);
            this.contentRotate.Controls.Add(this.zmRotate);
            this.contentRotate.Name = "contentRotate";
            this.contentRotate.Size = new System.Drawing.Size(432, 76);
            this.contentRotate.TabIndex = 8;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(33, 16);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(37, 16);
            this.labelControl8.TabIndex = 9;
            this.labelControl8.Text = "Rotate";
            // 
            // lblRotate
            // 
            this.lblRotate.Location = new System.Drawing.Point(363, 16);
            this.lblRotate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblRotate.Name = "lblRotate";
            this.lblRotate.Size = new System.Drawing.Size(7, 16);
            this.lblRotate.TabIndex = 10;
            this.lblRotate.Text = "0";
            // 
            // zmRotate
            // 
            this.zmRotate.EditValue = null;
            this.zmRotate.Location = new System.Drawing.Point(33, 41);
            this.zmRotate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmRotate.Name = "zmRotate";
            this.zmRotate.Properties.Maximum = 360;
            this.zmRotate.Properties.Middle = 5;
            this.zmRotate.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmRotate.Size = new System.Drawing.Size(341, 23);
            this.zmRotate.TabIndex = 8;
            this.zmRotate.EditValueChanged += new System.EventHandler(this.zmRotate_EditValueChanged);
            this.zmRotate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmRotate_MouseUp);
            // 
            // elementFlip
            // 
            this.elementFlip.ContentContainer = this.contentFlip;
            this.elementFlip.Name = "elementFlip";
            this.elementFlip.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementFlip.Text = "Flip";
            // 
            // contentFlip
            // 
            this.contentFlip.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentFlip.Appearance.Options.UseBackColor = true;
            this.contentFlip.Controls.Add(this.btnVertical);
            this.contentFlip.Controls.Add(this.btnHorizontal);
            this.contentFlip.Name = "contentFlip";
            this.contentFlip.Size = new System.Drawing.Size(432, 130);
            this.contentFlip.TabIndex = 9;
            // 
            // btnVertical
            // 
            this.btnVertical.Location = new System.Drawing.Point(256, 32);
            this.btnVertical.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnVertical.Name = "btnVertical";
            this.btnVertical.Size = new System.Drawing.Size(113, 60);
            this.btnVertical.TabIndex = 12;
            this.btnVertical.Text = "Vertical";
            this.btnVertical.Click += new System.EventHandler(this.btnVertical_Click);
            // 
            // btnHorizontal
            // 
            this.btnHorizontal.Location = new System.Drawing.Point(34, 32);
            this.btnHorizontal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnHorizontal.Name = "btnHorizontal";
            this.btnHorizontal.Size = new System.Drawing.Size(113, 60);
            this.btnHorizontal.TabIndex = 11;
            this.btnHorizontal.Text = "Horizontal";
            this.btnHorizontal.Click += new System.EventHandler(this.btnHorizontal_Click);
            // 
            // groupBrightnessContrast
            // 
            this.groupBrightnessContrast.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.elementBackgroundColor,
            this.elementBrightness,
            this.elementContrast,
            this.elementGamma,
            this.elementOpacity});
            this.groupBrightnessContrast.Name = "groupBrightnessContrast";
            this.groupBrightnessContrast.Text = "Tuning";
            // 
            // elementBackgroundColor
            // 
            this.elementBackgroundColor.ContentContainer = this.contentBackground;
            this.elementBackgroundColor.Name = "elementBackgroundColor";
            this.elementBackgroundColor.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementBackgroundColor.Text = "Background";
            // 
            // contentBackground
            // 
            this.contentBackground.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentBackground.Appearance.Options.UseBackColor = true;
            this.contentBackground.Controls.Add(this.clrBackground);
            this.contentBackground.Controls.Add(this.labelControl12);
            this.contentBackground.Name = "contentBackground";
            this.contentBackground.Size = new System.Drawing.Size(412, 76);
            this.contentBackground.TabIndex = 3;
            // 
            // clrBackground
            // 
            this.clrBackground.EditValue = System.Drawing.Color.Empty;
            this.clrBackground.Location = new System.Drawing.Point(147, 20);
            this.clrBackground.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clrBackground.Name = "clrBackground";
            this.clrBackground.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clrBackground.Size = new System.Drawing.Size(164, 22);
            this.clrBackground.TabIndex = 24;
            this.clrBackground.EditValueChanged += new System.EventHandler(this.clrBackground_EditValueChanged);
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(32, 23);
            this.labelControl12.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(100, 16);
            this.labelControl12.TabIndex = 23;
            this.labelControl12.Text = "Background Color";
            // 
            // elementBrightness
            // 
            this.elementBrightness.ContentContainer = this.contentBrightness;
            this.elementBrightness.Name = "elementBrightness";
            this.elementBrightness.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementBrightness.Text = "Brightness";
            // 
            // contentBrightness
            // 
            this.contentBrightness.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentBrightness.Appearance.Options.UseBackColor = true;
            this.contentBrightness.Controls.Add(this.labelControl1);
            this.contentBrightness.Controls.Add(this.zmBrightness);
            this.contentBrightness.Controls.Add(this.lbBrightness);
            this.contentBrightness.Name = "contentBrightness";
            this.contentBrightness.Size = new System.Drawing.Size(412, 92);
            this.contentBrightness.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(34, 18);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(59, 16);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Brightness";
            // 
            // zmBrightness
            // 
            this.zmBrightness.EditValue = -100;
            this.zmBrightness.Location = new System.Drawing.Point(34, 42);
            this.zmBrightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmBrightness.Name = "zmBrightness";
            this.zmBrightness.Properties.Maximum = 100;
            this.zmBrightness.Properties.Middle = 5;
            this.zmBrightness.Properties.Minimum = -100;
            this.zmBrightness.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmBrightness.Size = new System.Drawing.Size(341, 23);
            this.zmBrightness.TabIndex = 2;
            this.zmBrightness.Value = -100;
            this.zmBrightness.EditValueChanged += new System.EventHandler(this.zmBrightness_EditValueChanged);
            this.zmBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmBrightness_MouseUp);
            // 
            // lbBrightness
            // 
            this.lbBrightness.Location = new System.Drawing.Point(363, 18);
            this.lbBrightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbBrightness.Name = "lbBrightness";
            this.lbBrightness.Size = new System.Drawing.Size(7, 16);
            this.lbBrightness.TabIndex = 4;
            this.lbBrightness.Text = "0";
            // 
            // elementContrast
            // 
            this.elementContrast.ContentContainer = this.contentContrast;
            this.elementContrast.Name = "elementContrast";
            this.elementContrast.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementContrast.Text = "Contrast";
            // 
            // contentContrast
            // 
            this.contentContrast.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentContrast.Appearance.Options.UseBackColor = true;
            this.contentContrast.Controls.Add(this.labelControl3);
            this.contentContrast.Controls.Add(this.zmContrast);
            this.contentContrast.Controls.Add(this.lblContrast);
            this.contentContrast.Name = "contentContrast";
            this.contentContrast.Size = new System.Drawing.Size(412, 76);
            this.contentContrast.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(34, 13);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 16);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "Contrast";
            // 
            // zmContrast
            // 
            this.zmContrast.EditValue = -100;
            this.zmContrast.Location = new System.Drawing.Point(34, 37);
            this.zmContrast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmContrast.Name = "zmContrast";
            this.zmContrast.Properties.Maximum = 100;
            this.zmContrast.Properties.Middle = 5;
            this.zmContrast.Properties.Minimum = -100;
            this.zmContrast.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmContrast.Size = new System.Drawing.Size(341, 23);
            this.zmContrast.TabIndex = 5;
            this.zmContrast.Value = -100;
            this.zmContrast.EditValueChanged += new System.EventHandler(this.zmContrast_EditValueChanged);
            this.zmContrast.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmContrast_MouseUp);
            // 
            // lblContrast
            // 
            this.lblContrast.Location = new System.Drawing.Point(363, 13);
            this.lblContrast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblContrast.Name = "lblContrast";
            this.lblContrast.Size = new System.Drawing.Size(7, 16);
            this.lblContrast.TabIndex = 7;
            this.lblContrast.Text = "0";
            // 
            // elementGamma
            // 
            this.elementGamma.ContentContainer = this.contentGamma;
            this.elementGamma.Name = "elementGamma";
            this.elementGamma.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementGamma.Text = "Gama";
            // 
            // contentGamma
            // 
            this.contentGamma.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentGamma.Appearance.Options.UseBackColor = true;
            this.contentGamma.Controls.Add(this.lblGamma);
            this.contentGamma.Controls.Add(this.labelControl5);
            this.contentGamma.Controls.Add(this.zmGamma);
            this.contentGamma.Name = "contentGamma";
            this.contentGamma.Size = new System.Drawing.Size(412, 76);
            this.contentGamma.TabIndex = 4;
            // 
            // lblGamma
            // 
            this.lblGamma.Location = new System.Drawing.Point(364, 10);
            this.lblGamma.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblGamma.Name = "lblGamma";
            this.lblGamma.Size = new System.Drawing.Size(7, 16);
            this.lblGamma.TabIndex = 10;
            this.lblGamma.Text = "0";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(34, 10);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(44, 16);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "Gamma";
            // 
            // zmGamma
            // 
            this.zmGamma.EditValue = -100;
            this.zmGamma.Location = new System.Drawing.Point(34, 34);
            this.zmGamma.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmGamma.Name = "zmGamma";
            this.zmGamma.Properties.Maximum = 100;
            this.zmGamma.Properties.Middle = 5;
            this.zmGamma.Properties.Minimum = -100;
            this.zmGamma.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmGamma.Size = new System.Drawing.Size(341, 23);
            this.zmGamma.TabIndex = 8;
            this.zmGamma.Value = -100;
            this.zmGamma.EditValueChanged += new System.EventHandler(this.zmGamma_EditValueChanged);
            this.zmGamma.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmGamma_MouseUp);
            // 
            // elementOpacity
            // 
            this.elementOpacity.ContentContainer = this.contentOpacity;
            this.elementOpacity.Name = "elementOpacity";
            this.elementOpacity.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementOpacity.Text = "Opacity";
            // 
            // contentOpacity
            // 
            this.contentOpacity.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentOpacity.Appearance.Options.UseBackColor = true;
            this.contentOpacity.Controls.Add(this.lblOpacity);
            this.contentOpacity.Controls.Add(this.labelControl7);
            this.contentOpacity.Controls.Add(this.zmOpacity);
            this.contentOpacity.Name = "contentOpacity";
            this.contentOpacity.Size = new System.Drawing.Size(412, 76);
            this.contentOpacity.TabIndex = 5;
            // 
            // lblOpacity
            // 
            this.lblOpacity.Location = new System.Drawing.Point(363, 14);
            this.lblOpacity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(7, 16);
            this.lblOpacity.TabIndex = 19;
            this.lblOpacity.Text = "0";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(34, 14);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(42, 16);
            this.labelControl7.TabIndex = 18;
            this.labelControl7.Text = "Opacity";
            // 
            // zmOpacity
            // 
            this.zmOpacity.EditValue = null;
            this.zmOpacity.Location = new System.Drawing.Point(34, 39);
            this.zmOpacity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmOpacity.Name = "zmOpacity";
            this.zmOpacity.Properties.Maximum = 100;
            this.zmOpacity.Properties.Middle = 5;
            this.zmOpacity.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmOpacity.Size = new System.Drawing.Size(341, 23);
            this.zmOpacity.TabIndex = 17;
            this.zmOpacity.EditValueChanged += new System.EventHandler(this.zmOpacity_EditValueChanged);
            this.zmOpacity.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmOpacity_MouseUp);
            // 
            // groupProperties
            // 
            this.groupProperties.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.elementScale,
            this.elementHue,
            this.elementFilters});
            this.groupProperties.Name = "groupProperties";
            this.groupProperties.Text = "Properties";
            // 
            // elementScale
            // 
            this.elementScale.ContentContainer = this.contentScale;
            this.elementScale.Name = "elementScale";
            this.elementScale.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementScale.Text = "Scale";
            // 
            // contentScale
            // 
            this.contentScale.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentScale.Appearance.Options.UseBackColor = true;
            this.contentScale.Controls.Add(this.lblScale);
            this.contentScale.Controls.Add(this.labelControl4);
            this.contentScale.Controls.Add(this.zmScale);
            this.contentScale.Name = "contentScale";
            this.contentScale.Size = new System.Drawing.Size(432, 101);
            this.contentScale.TabIndex = 20;
            // 
            // lblScale
            // 
            this.lblScale.Location = new System.Drawing.Point(354, 18);
            this.lblScale.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(21, 16);
            this.lblScale.TabIndex = 16;
            this.lblScale.Text = "100";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(34, 18);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(64, 16);
            this.labelControl4.TabIndex = 15;
            this.labelControl4.Text = "Percentage";
            // 
            // zmScale
            // 
            this.zmScale.EditValue = 100;
            this.zmScale.Location = new System.Drawing.Point(34, 42);
            this.zmScale.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmScale.Name = "zmScale";
            this.zmScale.Properties.Maximum = 100;
            this.zmScale.Properties.Middle = 5;
            this.zmScale.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmScale.Size = new System.Drawing.Size(341, 23);
            this.zmScale.TabIndex = 14;
            this.zmScale.Value = 100;
            this.zmScale.EditValueChanged += new System.EventHandler(this.zmScale_EditValueChanged);
            this.zmScale.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmScale_MouseUp);
            // 
            // elementHue
            // 
            this.elementHue.ContentContainer = this.contentHue;
            this.elementHue.Name = "elementHue";
            this.elementHue.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementHue.Text = "Hue";
            // 
            // contentHue
            // 
            this.contentHue.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentHue.Appearance.Options.UseBackColor = true;
            this.contentHue.Controls.Add(this.lblLightness);
            this.contentHue.Controls.Add(this.labelControl18);
            this.contentHue.Controls.Add(this.zmLightness);
            this.contentHue.Controls.Add(this.zmHueAngle);
            this.contentHue.Controls.Add(this.lblHueAngle);
            this.contentHue.Controls.Add(this.lblSaturation);
            this.contentHue.Controls.Add(this.labelControl11);
            this.contentHue.Controls.Add(this.labelControl9);
            this.contentHue.Controls.Add(this.labelControl13);
            this.contentHue.Controls.Add(this.lblHue);
            this.contentHue.Controls.Add(this.zmHue);
            this.contentHue.Controls.Add(this.zmSaturation);
            this.contentHue.Name = "contentHue";
            this.contentHue.Size = new System.Drawing.Size(432, 260);
            this.contentHue.TabIndex = 21;
            // 
            // lblLightness
            // 
            this.lblLightness.Location = new System.Drawing.Point(362, 187);
            this.lblLightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblLightness.Name = "lblLightness";
            this.lblLightness.Size = new System.Drawing.Size(7, 16);
            this.lblLightness.TabIndex = 37;
            this.lblLightness.Text = "0";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(33, 187);
            this.labelControl18.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(53, 16);
            this.labelControl18.TabIndex = 36;
            this.labelControl18.Text = "Lightness";
            // 
            // zmLightness
            // 
            this.zmLightness.EditValue = -100;
            this.zmLightness.Location = new System.Drawing.Point(33, 211);
            this.zmLightness.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmLightness.Name = "zmLightness";
            this.zmLightness.Properties.Maximum = 100;
            this.zmLightness.Properties.Middle = 5;
            this.zmLightness.Properties.Minimum = -100;
            this.zmLightness.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmLightness.Size = new System.Drawing.Size(341, 23);
            this.zmLightness.TabIndex = 35;
            this.zmLightness.Value = -100;
            this.zmLightness.EditValueChanged += new System.EventHandler(this.zmLightness_EditValueChanged);
            this.zmLightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmLightness_MouseUp);
            // 
            // zmHueAngle
            // 
            this.zmHueAngle.EditValue = -180;
            this.zmHueAngle.Location = new System.Drawing.Point(34, 41);
            this.zmHueAngle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmHueAngle.Name = "zmHueAngle";
            this.zmHueAngle.Properties.Maximum = 180;
            this.zmHueAngle.Properties.Middle = 5;
            this.zmHueAngle.Properties.Minimum = -180;
            this.zmHueAngle.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmHueAngle.Size = new System.Drawing.Size(341, 23);
            this.zmHueAngle.TabIndex = 26;
            this.zmHueAngle.Value = -180;
            this.zmHueAngle.EditValueChanged += new System.EventHandler(this.zmHueAngle_EditValueChanged);
            this.zmHueAngle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmHueAngle_MouseUp);
            // 
            // lblHueAngle
            // 
            this.lblHueAngle.Location = new System.Drawing.Point(364, 17);
            this.lblHueAngle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblHueAngle.Name = "lblHueAngle";
            this.lblHueAngle.Size = new System.Drawing.Size(7, 16);
            this.lblHueAngle.TabIndex = 28;
            this.lblHueAngle.Text = "0";
            // 
            // lblSaturation
            // 
            this.lblSaturation.Location = new System.Drawing.Point(362, 125);
            this.lblSaturation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblSaturation.Name = "lblSaturation";
            this.lblSaturation.Size = new System.Drawing.Size(7, 16);
            this.lblSaturation.TabIndex = 34;
            this.lblSaturation.Text = "0";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(34, 17);
            this.labelControl11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(58, 16);
            this.labelControl11.TabIndex = 27;
            this.labelControl11.Text = "Hue Angle";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(34, 71);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(22, 16);
            this.labelControl9.TabIndex = 30;
            this.labelControl9.Text = "Hue";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(33, 125);
            this.labelControl13.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(59, 16);
            this.labelControl13.TabIndex = 33;
            this.labelControl13.Text = "Saturation";
            // 
            // lblHue
            // 
            this.lblHue.Location = new System.Drawing.Point(364, 71);
            this.lblHue.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblHue.Name = "lblHue";
            this.lblHue.Size = new System.Drawing.Size(7, 16);
            this.lblHue.TabIndex = 31;
            this.lblHue.Text = "0";
            // 
            // zmHue
            // 
            this.zmHue.EditValue = -100;
            this.zmHue.Location = new System.Drawing.Point(34, 96);
            this.zmHue.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmHue.Name = "zmHue";
            this.zmHue.Properties.Maximum = 100;
            this.zmHue.Properties.Middle = 5;
            this.zmHue.Properties.Minimum = -100;
            this.zmHue.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmHue.Size = new System.Drawing.Size(341, 23);
            this.zmHue.TabIndex = 29;
            this.zmHue.Value = -100;
            this.zmHue.EditValueChanged += new System.EventHandler(this.zmHue_EditValueChanged);
            this.zmHue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmHue_MouseUp);
            // 
            // zmSaturation
            // 
            this.zmSaturation.EditValue = -100;
            this.zmSaturation.Location = new System.Drawing.Point(33, 150);
            this.zmSaturation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.zmSaturation.Name = "zmSaturation";
            this.zmSaturation.Properties.Maximum = 100;
            this.zmSaturation.Properties.Middle = 5;
            this.zmSaturation.Properties.Minimum = -100;
            this.zmSaturation.Properties.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            this.zmSaturation.Size = new System.Drawing.Size(341, 23);
            this.zmSaturation.TabIndex = 32;
            this.zmSaturation.Value = -100;
            this.zmSaturation.EditValueChanged += new System.EventHandler(this.zmSaturation_EditValueChanged);
            this.zmSaturation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.zmSaturation_MouseUp);
            // 
            // elementFilters
            // 
            this.elementFilters.ContentContainer = this.contentFilters;
            this.elementFilters.Name = "elementFilters";
            this.elementFilters.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.elementFilters.Text = "Filters";
            // 
            // contentFilters
            // 
            this.contentFilters.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.contentFilters.Appearance.Options.UseBackColor = true;
            this.contentFilters.Controls.Add(this.galleryFilters);
            this.contentFilters.Name = "contentFilters";
            this.contentFilters.Size = new System.Drawing.Size(432, 136);
            this.contentFilters.TabIndex = 7;
            // 
            // galleryFilters
            // 
            this.galleryFilters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.galleryFilters.Controls.Add(this.galleryControlClient1);
            this.galleryFilters.DesignGalleryGroupIndex = 0;
            this.galleryFilters.DesignGalleryItemIndex = 0;
            this.galleryFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.galleryFilters.Gallery.BackColor = System.Drawing.Color.Transparent;
            this.galleryFilters.Gallery.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.galleryFilters.Gallery.DistanceBetweenItems = 10;
            this.galleryFilters.Gallery.DrawImageBackground = false;
            galleryItemGroup1.Caption = "galleryGroupFilter";
            galleryItemGroup1.CaptionAlignment = DevExpress.XtraBars.Ribbon.GalleryItemGroupCaptionAlignment.Center;
            galleryItem1.Caption = "Black&White";
            galleryItem1.Tag = "BlackWhite";
            galleryItem2.Caption = "Sepia";
            galleryItem2.Tag = "Sepia";
            galleryItem3.Caption = "GreyScale";
            galleryItem3.Tag = "GreyScale";
            galleryItem4.Caption = "Solarize";
            galleryItem4.Tag = "Solarize";
            galleryItem5.Caption = "Negative";
            galleryItem5.Tag = "Negative";
            galleryItem5.Visible = false;
            galleryItemGroup1.Items.Add(galleryItem1);
            galleryItemGroup1.Items.Add(galleryItem2);
            galleryItemGroup1.Items.Add(galleryItem3);
            galleryItemGroup1.Items.Add(galleryItem4);
            galleryItemGroup1.Items.Add(galleryItem5);
            this.galleryFilters.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
        galleryItemGroup1});
            this.galleryFilters.Gallery.ImageSize = new System.Drawing.Size(80, 80);
            this.galleryFilters.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.SingleCheck;
            this.galleryFilters.Gallery.ItemImageLayout = DevExpress.Utils.Drawing.ImageLayoutMode.Squeeze;
            this.galleryFilters.Gallery.ItemSize = new System.Drawing.Size(80, 80);
            this.galleryFilters.Gallery.ShowGroupCaption = false;
            this.galleryFilters.Gallery.ShowItemText = true;
            this.galleryFilters.Gallery.ShowScrollBar = DevExpress.XtraBars.Ribbon.Gallery.ShowScrollBar.Show;
            this.galleryFilters.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.galleryFilters_Gallery_ItemClick);
            this.galleryFilters.Location = new System.Drawing.Point(0, 0);
            this.galleryFilters.Name = "galleryFilters";
            this.galleryFilters.Padding = new System.Windows.Forms.Padding(6);
            this.galleryFilters.Size = new System.Drawing.Size(432, 136);
            this.galleryFilters.TabIndex = 0;
            // 
            // galleryControlClient1
            // 
            this.galleryControlClient1.GalleryControl = this.galleryFilters;
            this.galleryControlClient1.Location = new System.Drawing.Point(6, 6);
            this.galleryControlClient1.Size = new System.Drawing.Size(420, 124);
            // 
            // accordionControl1
            // 
            this.accordionControl1.Controls.Add(this.contentFilmStrip);
            this.accordionControl1.Controls.Add(this.contentMailStamp);
            this.accordionControl1.Controls.Add(this.contentPolaroid);
            this.accordionControl1.Controls.Add(this.contentRoundedCorners);
            this.accordionControl1.Controls.Add(this.contentReflection);
            this.accordionControl1.Controls.Add(this.contentDropShadow);
            this.accordionControl1.Controls.Add(this.contentPerspectiveShadow);
            this.accordionControl1.Controls.Add(this.contentPerspective);
            this.accordionControl1.Controls.Add(this.contentFlip);
            this.accordionControl1.Controls.Add(this.contentRotate);
            this.accordionControl1.Controls.Add(this.contentFilters);
            this.accordionControl1.Controls.Add(this.contentBackground);
            this.accordionControl1.Controls.Add(this.contentContrast);
            this.accordionControl1.Controls.Add(this.contentGamma);
            this.accordionControl1.Controls.Add(this.contentOpacity);
            this.accordionControl1.Controls.Add(this.contentBrightness);
            this.accordionControl1.Controls.Add(this.contentScale);
            this.accordionControl1.Controls.Add(this.contentHue);
            this.accordionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accordionControl1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.groupProperties,
            this.groupBrightnessContrast,
            this.groupRotateFlip,
            this.groupEffects});
            this.accordionControl1.Location = new System.Drawing.Point(0, 0);
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.Size = new System.Drawing.Size(453, 549);
            this.accordionControl1.TabIndex = 2;
            this.accordionControl1.Text = "accordionControl1";
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.navBarGroup1;
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer1);
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1});
            this.navBarControl1.Location = new System.Drawing.Point(0, 0);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsLayout.StoreAppearance = true;
            this.navBarControl1.OptionsNavPane.ExpandedWidth = 453;
            this.navBarControl1.OptionsNavPane.ShowOverflowButton = false;
            this.navBarControl1.OptionsNavPane.ShowOverflowPanel = false;
            this.navBarControl1.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControl1.ShowGroupHint = false;
            this.navBarControl1.ShowLinkHint = false;
            this.navBarControl1.Size = new System.Drawing.Size(453, 595);
            this.navBarControl1.TabIndex = 3;
            this.navBarControl1.Text = "navBarControl1";
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "Customization";
            this.navBarGroup1.ControlContainer = this.navBarGroupControlContainer1;
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.GroupClientHeight = 983;
            this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.navBarGroupControlContainer1.Appearance.Options.UseBackColor = true;
            this.navBarGroupControlContainer1.Controls.Add(this.accordionControl1);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(453, 549);
            this.navBarGroupControlContainer1.TabIndex = 0;
            // 
            // pctImage
            // 
            this.pctImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pctImage.Location = new System.Drawing.Point(453, 0);
            this.pctImage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pctImage.Name = "pctImage";
            this.pctImage.Properties.NullText = "Double Click to Load Image";
            this.pctImage.Size = new System.Drawing.Size(583, 595);
            this.pctImage.TabIndex = 4;
            // 
            // GraphicControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pctImage);
            this.Controls.Add(this.navBarControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "GraphicControl";
            this.Size = new System.Drawing.Size(1036, 595);
            this.contentPerspective.ResumeLayout(false);
            this.contentPerspective.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpPerspective.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerspectiveAngle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerspectiveAngle)).EndInit();
            this.contentPerspectiveShadow.ResumeLayout(false);
            this.contentPerspectiveShadow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clrPerspectiveColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerShadowLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerShadowLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerAngle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerSoftness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmPerSoftness)).EndInit();
            this.contentDropShadow.ResumeLayout(false);
            this.contentDropShadow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmDropShadowSoftness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmDropShadowSoftness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmDropShadowOpacity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmDropShadowOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmDropShadowAngle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmDropShadowAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrDropShadow.Properties)).EndInit();
            this.contentReflection.ResumeLayout(false);
            this.contentReflection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmReflectionOpacity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmReflectionOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmReflectionPercentage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmReflectionPercentage)).EndInit();
            this.contentRoundedCorners.ResumeLayout(false);
            this.contentRoundedCorners.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmRound.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmRound)).EndInit();
            this.contentPolaroid.ResumeLayout(false);
            this.contentPolaroid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clrPolaroidBackground.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrPolaroidBorder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrPolaroidForecolor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPolaroidFontBold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fntPolaroidFont.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPolaroidText.Properties)).EndInit();
            this.contentMailStamp.ResumeLayout(false);
            this.contentMailStamp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkStampBorder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrStampBorder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStampBorderWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrStampFore.Properties)).EndInit();
            this.contentFilmStrip.ResumeLayout(false);
            this.contentFilmStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilmRoundness.Properties)).EndInit();
            this.contentRotate.ResumeLayout(false);
            this.contentRotate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmRotate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmRotate)).EndInit();
            this.contentFlip.ResumeLayout(false);
            this.contentBackground.ResumeLayout(false);
            this.contentBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clrBackground.Properties)).EndInit();
            this.contentBrightness.ResumeLayout(false);
            this.contentBrightness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmBrightness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmBrightness)).EndInit();
            this.contentContrast.ResumeLayout(false);
            this.contentContrast.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmContrast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmContrast)).EndInit();
            this.contentGamma.ResumeLayout(false);
            this.contentGamma.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmGamma.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmGamma)).EndInit();
            this.contentOpacity.ResumeLayout(false);
            this.contentOpacity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmOpacity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmOpacity)).EndInit();
            this.contentScale.ResumeLayout(false);
            this.contentScale.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmScale)).EndInit();
            this.contentHue.ResumeLayout(false);
            this.contentHue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zmLightness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmLightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmHueAngle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmHueAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmHue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmHue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmSaturation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zmSaturation)).EndInit();
            this.contentFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.galleryFilters)).EndInit();
            this.galleryFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            this.accordionControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            this.navBarControl1.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctImage.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Navigation.AccordionControlElement groupEffects;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementPerspective;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentPerspective;
        private DevExpress.XtraEditors.LabelControl lblPerspectiveAngle;
        private DevExpress.XtraEditors.RadioGroup grpPerspective;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmPerspectiveAngle;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementPerspectiveShadow;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentPerspectiveShadow;
        private DevExpress.XtraEditors.LabelControl lblPerWidth;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.ColorEdit clrPerspectiveColor;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmPerWidth;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmPerShadowLength;
        private DevExpress.XtraEditors.LabelControl lblPerAngle;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl lblPerShadowLength;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmPerAngle;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmPerSoftness;
        private DevExpress.XtraEditors.LabelControl lblPerSoftness;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementDropShadow;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentDropShadow;
        private DevExpress.XtraEditors.SimpleButton btnDropShadowCreate;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.SimpleButton btnDropShadowRemove;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmDropShadowSoftness;
        private DevExpress.XtraEditors.LabelControl lblDropShadowOpacity;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.LabelControl lblDropShadowSoftness;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmDropShadowOpacity;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmDropShadowAngle;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.ColorEdit clrDropShadow;
        private DevExpress.XtraEditors.LabelControl lblDropShadowAngle;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementReflection;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentReflection;
        private DevExpress.XtraEditors.LabelControl lblPercentageReflection;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmReflectionOpacity;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmReflectionPercentage;
        private DevExpress.XtraEditors.LabelControl lblOpacityReflection;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementRoundedCorners;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentRoundedCorners;
        private DevExpress.XtraEditors.LabelControl lblRound;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmRound;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementPolaroid;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentPolaroid;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.ColorEdit clrPolaroidBackground;
        private DevExpress.XtraEditors.ColorEdit clrPolaroidBorder;
        private DevExpress.XtraEditors.SimpleButton btnPolaroidRemove;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.SimpleButton btnPolaroidCreate;
        private DevExpress.XtraEditors.ColorEdit clrPolaroidForecolor;
        private DevExpress.XtraEditors.CheckEdit chkPolaroidFontBold;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.FontEdit fntPolaroidFont;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.TextEdit txtPolaroidText;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementMailStamp;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentMailStamp;
        private DevExpress.XtraEditors.CheckEdit chkStampBorder;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.ColorEdit clrStampBorder;
        private DevExpress.XtraEditors.SpinEdit txtStampBorderWidth;
        private DevExpress.XtraEditors.SimpleButton btnStampRemove;
        private DevExpress.XtraEditors.SimpleButton btnStampCreate;
        private DevExpress.XtraEditors.ColorEdit clrStampFore;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementFilmStrip;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentFilmStrip;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.SpinEdit txtFilmRoundness;
        private DevExpress.XtraEditors.SimpleButton btnFilmRemove;
        private DevExpress.XtraEditors.SimpleButton btnFilmCreate;
        private DevExpress.XtraBars.Navigation.AccordionControlElement groupRotateFlip;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementRotate;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentRotate;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl lblRotate;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmRotate;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementFlip;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentFlip;
        private DevExpress.XtraEditors.SimpleButton btnVertical;
        private DevExpress.XtraEditors.SimpleButton btnHorizontal;
        private DevExpress.XtraBars.Navigation.AccordionControlElement groupBrightnessContrast;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementBackgroundColor;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentBackground;
        private DevExpress.XtraEditors.ColorEdit clrBackground;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementBrightness;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentBrightness;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmBrightness;
        private DevExpress.XtraEditors.LabelControl lbBrightness;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementContrast;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentContrast;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmContrast;
        private DevExpress.XtraEditors.LabelControl lblContrast;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementGamma;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentGamma;
        private DevExpress.XtraEditors.LabelControl lblGamma;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmGamma;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementOpacity;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentOpacity;
        private DevExpress.XtraEditors.LabelControl lblOpacity;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmOpacity;
        private DevExpress.XtraBars.Navigation.AccordionControlElement groupProperties;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementScale;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementHue;
        private DevExpress.XtraBars.Navigation.AccordionControlElement elementFilters;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentFilters;
        private DevExpress.XtraBars.Ribbon.GalleryControl galleryFilters;
        private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient1;
        private DevExpress.XtraBars.Navigation.AccordionControl accordionControl1;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private GraphicEdit pctImage;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentScale;
        private DevExpress.XtraEditors.LabelControl lblScale;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmScale;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer contentHue;
        private DevExpress.XtraEditors.LabelControl lblLightness;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmLightness;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmHueAngle;
        private DevExpress.XtraEditors.LabelControl lblHueAngle;
        private DevExpress.XtraEditors.LabelControl lblSaturation;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl lblHue;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmHue;
        private DevExpress.XtraEditors.ZoomTrackBarControl zmSaturation;
    }
}
