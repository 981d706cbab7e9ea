/*
 * Lets the user edit one loaded picture through panels of sliders, buttons and a filter gallery,
 * and shows the result beside them. All edits live in one shared element, `image`, which holds the
 * source picture and an ordered list of actions. The same-named `Photo` is the entry point:
 * setting it installs a new source, shows it unmodified, resets every control and rebuilds the
 * filter thumbnails. Slider drags only update their value labels; releasing the mouse, clicking a
 * button or picking a filter adds, replaces, toggles or removes an action. After each change a
 * copy of the element is rendered off the UI thread, and the `renders` counter keeps a late, stale
 * render from overwriting a newer preview. Until a picture is loaded, the handlers return early
 * without touching `image`.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using Neodynamic.SDK;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QuabeRa.Desktop.Common.Controls
{
    public partial class GraphicControl : XtraUserControl
    {
        public GraphicControl()
        {
            InitializeComponent();

            // pctImage is created inside InitializeComponent, so this subscription must come after
            // that call.
            pctImage.ImageLoaded += new EventHandler(pctImage_ImageLoaded);
        }
        void pctImage_ImageLoaded(object sender, EventArgs e)
        {
            // Each picture the edit control loads replaces the source and discards every action
            // applied to the previous picture.
            Photo = pctImage.Image;

        }
        /// <summary>
        /// Drops the actions and resets the controls to neutral values. Changing EditValue here fires
        /// the label handlers. It does not add actions, because actions are only added on MouseUp or
        /// button clicks.
        /// </summary>
        private void SetDefaults()
        {
            image.Actions.Clear();
            // This differs from the designer's Color.Empty, so on the first load
            // clrBackground_EditValueChanged fires and renders the now action-free element over
            // this color.
            clrBackground.EditValue = Color.Transparent;
            zmGamma.EditValue = 0;
            zmContrast.EditValue = 0;
            zmBrightness.EditValue = 0;
            zmOpacity.EditValue = 100;
            zmRotate.EditValue = 0;
            zmScale.EditValue = 100;
            zmPerspectiveAngle.EditValue = 0;
            zmRound.EditValue = 0;
            zmReflectionPercentage.EditValue = 0;
            // This resets to 50, while the designer starts this slider at 100.
            zmReflectionOpacity.EditValue = 50;
            zmPerWidth.EditValue = 0;
            zmPerAngle.EditValue = 0;
            zmPerSoftness.EditValue = 0;
            zmPerShadowLength.EditValue = 0;
            // Gray matches the designer value. A different color here would fire
            // clrPerspectiveColor_EditValueChanged, which adds a PerspectiveShadow action instead
            // of only updating a label.
            clrPerspectiveColor.EditValue = Color.Gray;
            zmLightness.EditValue = 0;
            zmHueAngle.EditValue = 0;
            zmHue.EditValue = 0;
            zmSaturation.EditValue = 0;

            // The Polaroid, stamp, film and drop-shadow editors are read only when their Create
            // button is clicked, so resetting them does not change the image.
            clrPolaroidBackground.Color = Color.White;
            clrPolaroidBorder.Color = Color.Black;
            clrPolaroidForecolor.Color = Color.Black;
            chkPolaroidFontBold.Checked = false;
            txtPolaroidText.Text = "";

            clrStampBorder.Color = Color.Black;
            clrStampFore.Color = Color.White;
            txtStampBorderWidth.EditValue = 3;
            chkStampBorder.Checked = false;

            // btnFilmCreate_Click parses this editor's Text, so it must hold a plain integer.
            txtFilmRoundness.EditValue = 0;

            zmDropShadowSoftness.EditValue = 0;
            zmDropShadowAngle.EditValue = 20;
            zmDropShadowOpacity.EditValue = 100;
            clrDropShadow.Color = Color.Black;
            txtFilmRoundness.EditValue = 0;
            // This runs after Actions.Clear and the new SourceImage, so the thumbnails show the
            // new picture with one filter each. It is not awaited.
            SetFilterImages();
        }
        /// <summary>
        /// Renders one gallery thumbnail per filter from the source through an element of its own, so
        /// the shared element's actions stay as they are. async void means the caller does not wait,
        /// and the thumbnails fill in as each render completes.
        /// </summary>
        private async void SetFilterImages()
        {
            // This element shares only the source with `image` and starts with no actions.
            var thumbnail = new ImageElement() { Source = ImageSource.ContentImage, SourceImage = image.SourceImage };
            // Groups[0] is the designer's single group. Each render is awaited before the next
            // item starts, so thumbnails appear one at a time in gallery order, including the
            // hidden Negative item.
            foreach (GalleryItem item in galleryFilters.Gallery.Groups[0].Items)
            {
                // Tags come from the designer.
                switch ((string)item.Tag)
                {
                    case "BlackWhite":
                        thumbnail.Actions.Add(GetConvertBlackWhiteAction());
                        break;
                    case "GreyScale":
                        thumbnail.Actions.Add(GetConvertGrayScaleAction());
                        break;
                    case "Sepia":
                        thumbnail.Actions.Add(GetConvertSepia());
                        break;
                    case "Solarize":
                        thumbnail.Actions.Add(GetConvertSolarizeAction());
                        break;
                    case "Negative":
                        thumbnail.Actions.Add(GetConvertNegativeAction());
                        break;
                }
                // A failed render is swallowed and leaves that item's previous image, so the
                // remaining filters still get thumbnails.
                try
                {
                    // CreateImage copies the actions before rendering, and this await completes
                    // before the Clear below runs.
                    item.Image = await CreateImage(thumbnail);
                }
                catch (Exception)
                {
                }
                // This keeps each thumbnail limited to its own filter.
                thumbnail.Actions.Clear();
            }
        }

        /// <summary>
        /// Scales imgPhoto to fit inside Width × Height while keeping its aspect ratio, and centres
        /// it on a red-filled bitmap owned by the caller. For example, 400×200 into 100×100:
        /// nPercentW is 0.25 and nPercentH is 0.5, so the width ratio wins, destY is (100−50)/2 =
        /// 25, and the picture is drawn 100×50 at (0,25).
        /// </summary>
        private System.Drawing.Image FixedSize(System.Drawing.Image imgPhoto, int Width, int Height)
        {
            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;
            int destX = 0;
            int destY = 0;
            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;
            nPercentW = (float)Width / (float)sourceWidth;
            nPercentH = (float)Height / (float)sourceHeight;
            // The smaller ratio is chosen so that both sides fit. The spare space lies on the
            // other axis, which gets the centring offset.
            if (nPercentH < nPercentW)
            {
                nPercent = nPercentH;
                // Convert.ToInt16 rounds to the nearest value (ties to even) and throws
                // OverflowException beyond ±32767.
                destX = System.Convert.ToInt16((Width -
                              (sourceWidth * nPercent)) / 2);
            }
            else
            {
                nPercent = nPercentW;
                destY = System.Convert.ToInt16((Height -
                              (sourceHeight * nPercent)) / 2);
            }
            // These casts truncate, so the drawn area can be one pixel short of the box.
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);
            // The 24bpp format has no alpha channel, so transparent source pixels end up over the
            // red fill.
            Bitmap bmPhoto = new Bitmap(Width, Height,
                              System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution,
                             imgPhoto.VerticalResolution);
            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.Clear(Color.Red);
            grPhoto.InterpolationMode =
                    InterpolationMode.HighQualityBicubic;
            grPhoto.DrawImage(imgPhoto,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);
            grPhoto.Dispose();
            return bmPhoto;
        }
        /// <summary>
        /// The getter returns the shared element's output with all current actions applied.
        /// Handlers use `Photo == null` as their "no picture loaded" check, so each check calls
        /// GetOutputImage on `image`.
        /// </summary>
        public System.Drawing.Image Photo
        {
            get
            {
                return image.GetOutputImage();
            }
            set
            {
                // A null value is ignored: the current source, actions and controls stay as they
                // are.
                if (value != null)
                {
                    image.Source = ImageSource.ContentImage;
                    image.SourceImage = value;

                    // The preview shows the unmodified source until the first action is applied;
                    // renders of the previous source still running no longer set it.
                    renders++;
                    pctImage.Image = image.SourceImage;
                    // SetDefaults runs after the preview is set, clearing actions and resetting
                    // controls for the new source.
                    SetDefaults();
                }
            }
        }
        /// <summary>
        /// Unlike UpdateImage, this renders synchronously on the UI thread and adds the shared
        /// element itself to the drawing rather than a copy.
        /// </summary>
        private void clrBackground_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            var img = new ImageDraw();
            img.Canvas.Fill.BackgroundColor = clrBackground.Color;
            img.ColorDepth = Neodynamic.SDK.ColorDepth.Format32bppPre;
            img.ImageFormat = ImageDrawFormat.Png;
            img.Elements.Add(image);
            // Renders started before this one no longer set the preview.
            renders++;
            pctImage.Image = img.GetOutputImage();
        }

        private void zmBrightness_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            // This fires repeatedly while dragging and only mirrors the value. The image changes
            // on MouseUp.
            lbBrightness.Text = zmBrightness.EditValue.ToString();
        }

        private void zmBrightness_MouseUp(object sender, MouseEventArgs e)
        {
            if (Photo == null)
                return;
            // The unboxing cast needs EditValue to hold an int. SetDefaults assigns one on every
            // load, and the Photo guard ensures a load has happened.
            AddAction(new AdjustBrightness((int)zmBrightness.EditValue));

        }

        private void zmContrast_MouseUp(object sender, MouseEventArgs e)
        {
            if (Photo == null)
                return;
            AddAction(new AdjustContrast((int)zmContrast.EditValue));
        }

        private void zmContrast_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblContrast.Text = zmContrast.EditValue.ToString();
        }

        private void zmGamma_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblGamma.Text = zmGamma.EditValue.ToString();
        }

        private void zmGamma_MouseUp(object sender, MouseEventArgs e)
        {
            if (Photo == null)
                return;
            AddAction(new AdjustGamma((int)zmGamma.EditValue));

        }

        private void zmHue_MouseUp(object sender, MouseEventArgs e)
        {
            SetHSL();
        }

        private void zmHue_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblHue.Text = zmHue.EditValue.ToString();
        }
        /// <summary>
        /// Hue, saturation and lightness go into one AdjustHSL, so releasing any of the three
        /// sliders replaces the previous HSL action with all three current values.
        /// </summary>
        void SetHSL()
        {
            if (Photo == null)
                return;
            var act = new AdjustHSL();
            act.Hue = zmHue.Value;
            act.Saturation = zmSaturation.Value;
            act.Lightness = zmLightness.Value;
            AddAction(act);
        }
        private void zmOpacity_MouseUp(object sender, MouseEventArgs e)
        {
            if (Photo == null)
                return;
            // zmOpacity starts with a null EditValue in the designer. The cast relies on
            // SetDefaults having set 100, which the guard above ensures.
            AddAction(new AdjustOpacity((int)zmOpacity.EditValue));

        }

        private void zmOpacity_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblOpacity.Text = zmOpacity.EditValue.ToString();
        }

        private void zmSaturation_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblSaturation.Text = zmSaturation.EditValue.ToString();
        }

        private void zmSaturation_MouseUp(object sender, MouseEventArgs e)
        {
            SetHSL();
        }

        private void zmHueAngle_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblHueAngle.Text = zmHueAngle.EditValue.ToString();
        }

        private void zmHueAngle_MouseUp(object sender, MouseEventArgs e)
        {
            if (Photo == null)
                return;
            // Hue Angle is a separate AdjustHue action, independent of the AdjustHSL built by
            // SetHSL.
            AddAction(new AdjustHue((int)zmHueAngle.EditValue));
        }

        private void zmLightness_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblLightness.Text = zmLightness.EditValue.ToString();
        }

        private void zmLightness_MouseUp(object sender, MouseEventArgs e)
        {
            SetHSL();
        }

        private void CreateBlackWhiteConvert()
        {
            if (Photo == null)
                return;
            // ToggleAction matches by type, so clicking Black&White again removes it. A different
            // filter type is added alongside it instead of replacing it.
            ToggleAction(GetConvertBlackWhiteAction());
        }
        private ConvertToBlackWhite GetConvertBlackWhiteAction()
        {
            return new ConvertToBlackWhite()
            {
                DitherMethod = DitherMethod.ThresholdBlackWhite,
                Threshold = 53
            };

        }

        private void CreateGreyScaleConvert()
        {
            if (Photo == null)
                return;
            ToggleAction(GetConvertGrayScaleAction());
        }
        private ConvertToGrayscale GetConvertGrayScaleAction()
        {
            return new ConvertToGrayscale();

        }

        private void CreateNegativeConvert()
        {
            if (Photo == null)
                return;

            ToggleAction(GetConvertNegativeAction());

        }
        private ConvertToNegative GetConvertNegativeAction()
        {
            return new ConvertToNegative();

        }

        private void CreateSepiaConvert()
        {
            if (Photo == null)
                return;
            ToggleAction(GetConvertSepia());

        }

        private void itmFilmstrip_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            if (Photo == null)
                return;
            
            // Toggles a Filmstrip with zero roundness, sized to the picture the preview currently
            // shows.
            var effect = new Filmstrip();


            effect.Width = pctImage.Image.Width;
           effect.Height = pctImage.Image.Height;
            effect.Roundness = 0;
            ToggleAction(effect);
        }

        private ConvertToSepia GetConvertSepia()
        {
            return new ConvertToSepia();
        }

        private void CreateSolarizeConvert()
        {
            if (Photo == null)
                return;
            ToggleAction(GetConvertSolarizeAction());

        }
        private Solarize GetConvertSolarizeAction()
        {
            return new Solarize();

        }
        private void zmRotate_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblRotate.Text = zmRotate.EditValue.ToString();
        }

        private void zmRotate_MouseUp(object sender, MouseEventArgs e)
        {
            if (Photo == null)
                return;

            var effect = new Rotate();
            // The designer limits this slider to 0–360.
            effect.Angle = (int)zmRotate.EditValue;


            AddAction(effect);

        }

        private void btnHorizontal_Click(object sender, EventArgs e)
        {
            if (Photo == null)
                return;

            // AddAction replaces any existing Flip, so Horizontal followed by Vertical leaves only
            // the vertical flip, not both.
            var effect = new Flip();
            effect.Type = FlipType.Horizontal;


            AddAction(effect);
        }

        private void btnVertical_Click(object sender, EventArgs e)
        {
            if (Photo == null)
                return;

            var effect = new Flip();
            effect.Type = FlipType.Vertical;
            AddAction(effect);
        }

        private void zmScale_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblScale.Text = zmScale.EditValue.ToString();
        }

        private void zmScale_MouseUp(object sender, MouseEventArgs e)
        {
            if (Photo == null)
                return;
            // The same percentage applies to both axes, so a value of 50 halves the width and the
            // height.
            Scale act = new Scale();
            act.WidthPercentage = (int)zmScale.EditValue;
            act.HeightPercentage = (int)zmScale.EditValue;

            AddAction(act);
        }

        private void zmPerspectiveAngle_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblPerspectiveAngle.Text = zmPerspectiveAngle.EditValue.ToString();
        }

        private void zmPerspectiveAngle_MouseUp(object sender, MouseEventArgs e)
        {
            SetPerspective();
        }

        private void grpPerspective_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetPerspective();
        }
        /// <summary>
        /// Both the angle slider and the Left/Right choice rebuild a single PerspectiveView from
        /// their current values, replacing the previous one.
        /// </summary>
        void SetPerspective()
        {
            if (Photo == null)
                return;

            var effect = new PerspectiveView();
            effect.Angle = (int)zmPerspectiveAngle.EditValue;
            // The designer items use the values "left" and "right". Any value other than "left"
            // gives Right.
            if (grpPerspective.EditValue.ToString() == "left")
            {
                effect.Orientation = PerspectiveOrientation.Left;

            }
            else
            {
                effect.Orientation = PerspectiveOrientation.Right;

            }

            AddAction(effect);
        }

        private void zmRound_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblRound.Text = zmRound.EditValue.ToString();
        }

        private void zmRound_MouseUp(object sender, MouseEventArgs e)
        {
            if (Photo == null)
                return;

            var effect = new RoundCorners();
            effect.Roundness = (int)zmRound.EditValue;


            AddAction(effect);

        }

        private void zmReflectionOpacity_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblOpacityReflection.Text = zmReflectionOpacity.EditValue.ToString();
        }

        private void zmReflectionOpacity_MouseUp(object sender, MouseEventArgs e)
        {
            CreateReflectionTable();
        }

        private void zmReflectionPercentage_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblPercentageReflection.Text = zmReflectionPercentage.EditValue.ToString();
        }

        private void zmReflectionPercentage_MouseUp(object sender, MouseEventArgs e)
        {
            CreateReflectionTable();
        }
        private void CreateReflectionTable()
        {
            if (Photo == null)
                return;

            // Opacity and percentage are combined into one GlassTable, so releasing either slider
            // re-applies both current values.
            var effect = new GlassTable();
            effect.ReflectionOpacity = zmReflectionOpacity.Value;
            effect.ReflectionPercentage = zmReflectionPercentage.Value;
            

            AddAction(effect);
        }

        private void zmPerShadowLength_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblPerShadowLength.Text = zmPerShadowLength.EditValue.ToString();
        }

        private void zmPerShadowLength_MouseUp(object sender, MouseEventArgs e)
        {
            SetPerspectiveShadow();
        }

        private void zmPerSoftness_MouseUp(object sender, MouseEventArgs e)
        {
            SetPerspectiveShadow();
        }

        private void zmPerSoftness_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblPerSoftness.Text = zmPerSoftness.EditValue.ToString();
        }

        private void zmPerAngle_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblPerAngle.Text = zmPerAngle.EditValue.ToString();
        }

        private void zmPerAngle_MouseUp(object sender, MouseEventArgs e)
        {
            SetPerspectiveShadow();
        }

        private void zmPerWidth_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblPerWidth.Text = zmPerWidth.EditValue.ToString();
        }

        private void zmPerWidth_MouseUp(object sender, MouseEventArgs e)
        {
            SetPerspectiveShadow();
        }

        private void clrPerspectiveColor_EditValueChanged(object sender, EventArgs e)
        {
            // The color editor has no MouseUp step, so every color change immediately replaces the
            // PerspectiveShadow action.
            SetPerspectiveShadow();
        }
        private void SetPerspectiveShadow()
        {
            if (Photo == null)
                return;

            var effect = new PerspectiveShadow();
            // The unboxing cast requires EditValue to hold a Color.
            effect.Color = (Color)clrPerspectiveColor.EditValue;
            effect.Length = zmPerShadowLength.Value;
            effect.Softness = zmPerSoftness.Value;
            effect.Angle = zmPerAngle.Value;
            effect.WidthPercentage = zmPerWidth.Value ;
            

            AddAction(effect);

        }

        #region Buttons
        /// <summary>
        /// Matching is by runtime type only, so an existing action of that type is removed whatever
        /// its settings, and `action` itself is discarded. If no action of that type exists,
        /// `action` is appended.
        /// </summary>
        private void ToggleAction(Neodynamic.SDK.Action action)
        {
            if (Photo == null)
                return;
            bool removed = false;
            foreach (Neodynamic.SDK.Action act in image.Actions)
            {
                if (act.GetType() == action.GetType())
                {
                    image.Actions.Remove(act);
                    removed = true;
                    // Removing an item invalidates the enumerator, so the loop has to stop here
                    // before the next step.
                    break;
                }
            }
            if (!removed)
                image.Actions.Add(action);

            UpdateImage();
        }
        /// <summary>
        /// Removes the first action whose type matches and does not refresh the preview. Callers
        /// that need a refresh call UpdateImage themselves. A fresh `new Polaroid()` is enough to
        /// identify the type.
        /// </summary>
        private void RemoveAction(Neodynamic.SDK.Action action)
        {
            if (Photo == null)
                return;

            foreach (Neodynamic.SDK.Action act in image.Actions)
            {
                if (act.GetType() == action.GetType())
                {
                    image.Actions.Remove(act);
                    // Returning right after Remove avoids continuing the enumeration of a modified
                    // collection.
                    return;
                }
            }

        }
        private void AddAction(Neodynamic.SDK.Action action)
        {
            // Each type appears at most once, and a replaced action moves to the end. For example,
            // [Brightness, Rotate] plus a new Brightness becomes [Rotate, Brightness].
            RemoveAction(action);
            image.Actions.Add(action);
            UpdateImage();
        }
        /// <summary>
        /// Counts the preview's renders and new sources, so only the latest render sets the preview.
        /// </summary>
        private int renders;
        /// <summary>
        /// async void means callers do not wait. If renders overlap, the one started last sets the
        /// preview, whichever finishes last.
        /// </summary>
        private async void UpdateImage()
        {
            // For example: renders is 4, render A takes 5, then render B takes 6. If A finishes
            // after B, 5 ≠ 6 and A's output is dropped. Photo and the background handler also bump
            // the counter to discard pending renders.
            int render = ++renders;
            System.Drawing.Image output = await CreateImage();
            if (render == renders)
                pctImage.Image = output;

        }
        /// <summary>
        /// With no element given, the shared `image` is rendered. SetFilterImages passes its own
        /// thumbnail element.
        /// </summary>
        private async Task<System.Drawing.Image> CreateImage(ImageElement element = null)
        {
            ImageDraw imgDraw = new ImageDraw();
            // The background color and the action list are read here on the calling thread, before
            // Task.Run.
            imgDraw.Canvas.Fill.BackgroundColor = clrBackground.Color;
            imgDraw.ColorDepth = Neodynamic.SDK.ColorDepth.Format32bppPre;
            imgDraw.ImageFormat = ImageDrawFormat.Png;
            element = element ?? image;
            // The render runs on a pool thread to keep the UI responsive. It draws an element of
            // its own with the actions taken here, so the UI thread may change them meanwhile.
            var rendered = new ImageElement() { Source = ImageSource.ContentImage, SourceImage = element.SourceImage };
            // The new list holds the same action objects, so only the list, not each action, is
            // separate from `element`.
            rendered.Actions.AddRange(element.Actions);
            imgDraw.Elements.Add(rendered);
            // The await returns to the calling context, so callers can assign the result to
            // pctImage afterwards.
            return await Task.Run<System.Drawing.Image>(() => { return GetOutputImage(imgDraw); });

        }
        private System.Drawing.Image GetOutputImage(ImageDraw draw)
        {
            return draw.GetOutputImage();
        }

        private void btnPolaroidCreate_Click(object sender, EventArgs e)
        {
            if (Photo == null)
                return;

            var polaroid = new Polaroid();

            polaroid.Background.BackgroundColor = clrPolaroidBackground.Color;

            polaroid.BorderColor = clrPolaroidBorder.Color;
            polaroid.ForeColor = clrPolaroidForecolor.Color;
            // The font name is taken from the editor's displayed Text.
            polaroid.Font.Name = fntPolaroidFont.Text;
            polaroid.Font.Bold = chkPolaroidFontBold.Checked;
            polaroid.Text = txtPolaroidText.Text;

            // Fifteen pixels on three sides and forty at the bottom leave a wider lower strip than
            // the other edges.
            polaroid.ImagePadding.Left = 15;
            polaroid.ImagePadding.Top = 15;
            polaroid.ImagePadding.Right = 15;
            polaroid.ImagePadding.Bottom = 40;

            // The size comes from the picture the preview shows now, which after earlier actions
            // is the rendered output rather than the source.
            polaroid.Width = pctImage.Image.Width;
           polaroid.Height = pctImage.Image.Height;
            

            AddAction(polaroid);
        }

        private void btnPolaroidRemove_Click(object sender, EventArgs e)
        {
            RemoveAction(new Polaroid());
            UpdateImage();
        }

        private void btnStampCreate_Click(object sender, EventArgs e)
        {
            if (Photo == null)
                return;

            var effect = new MailStamp();


           effect.Width = pctImage.Image.Width;
           effect.Height = pctImage.Image.Height;
            
            effect.ImageBorderColor = clrStampBorder.Color;
            effect.ImagePadding.Left = 0;
            effect.ImagePadding.Top = 0;
            effect.ImagePadding.Right = 0;
            effect.ImagePadding.Bottom = 0;
            // Border switches the padding from 0 to 10 on every side.
            if (chkStampBorder.Checked == true)
            {
                effect.ImagePadding.Left = 10;
                effect.ImagePadding.Top = 10;
                effect.ImagePadding.Right = 10;
                effect.ImagePadding.Bottom = 10;



            }

            AddAction(effect);
        }

        private void btnStampRemove_Click(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            RemoveAction(new MailStamp());
            UpdateImage();
        }

        private void btnDropShadowCreate_Click(object sender, EventArgs e)
        {
            if (Photo == null)
                return;

            // The slider handlers only update labels, so changes reach the shadow only when Create
            // is pressed again, which replaces the previous DropShadow.
            var dropShadow = new DropShadow();
            dropShadow.Angle = zmDropShadowAngle.Value;
            dropShadow.Color = clrDropShadow.Color;
            dropShadow.Softness = zmDropShadowSoftness.Value;
            dropShadow.Opacity = zmDropShadowOpacity.Value;
            AddAction(dropShadow);
        }


        private void zmDropShadowOpacity_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblDropShadowOpacity.Text = zmDropShadowOpacity.EditValue.ToString();
        }

        private void zmDropShadowAngle_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblDropShadowAngle.Text = zmDropShadowAngle.EditValue.ToString();

        }

        private void zmDropShadowSoftness_EditValueChanged(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            lblDropShadowSoftness.Text = zmDropShadowSoftness.EditValue.ToString();
        }

        private void btnDropShadowRemove_Click(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            RemoveAction(new DropShadow());
            UpdateImage();
        }

        private void btnFilmCreate_Click(object sender, EventArgs e)
        {
            if (Photo == null)
                return;

            var effect = new Filmstrip();


            effect.Width = pctImage.Image.Width;
            effect.Height = pctImage.Image.Height;
            // int.Parse throws if the editor's text is not a plain integer.
            effect.Roundness = int.Parse(txtFilmRoundness.Text);
            AddAction(effect);
        }

        private void btnFilmRemove_Click(object sender, EventArgs e)
        {
            if (Photo == null)
                return;
            RemoveAction(new Filmstrip());
            UpdateImage();
        }
        #endregion
        /// <summary>
        /// The item's designer Tag selects the filter to toggle. Any other tag does nothing.
        /// </summary>
        private void galleryFilters_Gallery_ItemClick(object sender, GalleryItemClickEventArgs e)
        {
            switch ((string)e.Item.Tag)
            {
                case "BlackWhite":
                    CreateBlackWhiteConvert();
                    break;
                case "GreyScale":
                    CreateGreyScaleConvert();
                    break;
                case "Negative":
                    CreateNegativeConvert();
                    break;
                case "Sepia":
                    CreateSepiaConvert();
                    break;
                case "Solarize":
                    CreateSolarizeConvert();
                    break;

            }
        }
    }
}
