/*
 * Drives the graphic editing control through the steps a user takes, then checks pixels of its
 * photo, preview and gallery thumbnails. Around each act the fixture installs its own posting
 * queue as the current synchronization context. Renders started by a slider, button or filter
 * click therefore run on the test thread when Act drains the queue. Wait keeps draining while it
 * polls for results that arrive later. Each test starts from a 60×40 picture with a red left half
 * and a blue right half, so sampling (10,20) and (50,20) shows how each half changed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using QuabeRa.Desktop.Common.Controls;
using Xunit;

namespace Enterprise.Tests.DesktopCommon
{
    /// <summary>
    /// Graphic controls made as the graphic property editor makes them, and the user's acts on them: sliders
    /// released, buttons and gallery items clicked. The renders the controls start come back to a queue of the
    /// fixture's, taken in after each act and while a test waits, as the program's message loop takes them in.
    /// </summary>
    public sealed class GraphicFixture : IDisposable
    {
        /// <summary>
        /// Red fills columns 0 to 29 of the loaded picture and Blue fills the rest. Tests judge
        /// effects by the channels of these two known colors. For example, Solarize is expected to
        /// give 255 - 200 = 55 in red's R or blue's B.
        /// </summary>
        public static readonly Color Red = Color.FromArgb(200, 40, 40);
        public static readonly Color Blue = Color.FromArgb(40, 60, 200);

        /// <summary>
        /// One queue serves every control the fixture makes. The list holds all of those controls,
        /// including the fresh ones tests create, so Dispose can free each of them.
        /// </summary>
        private readonly Queue queue = new Queue();
        private readonly List<GraphicControl> controls = new List<GraphicControl>();

        private sealed class Queue : SynchronizationContext
        {
            private readonly ConcurrentQueue<Tuple<SendOrPostCallback, object>> posted = new ConcurrentQueue<Tuple<SendOrPostCallback, object>>();

            /// <summary>
            /// Only Post is queued. Send keeps the base behavior of running the callback at once on
            /// the calling thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                posted.Enqueue(Tuple.Create(d, state));
            }

            public void Run()
            {
                Tuple<SendOrPostCallback, object> next;
                // TryDequeue is checked on every pass, so callbacks posted during Run are drained
                // in the same call. Run returns only when the queue is empty.
                while (posted.TryDequeue(out next))
                {
                    next.Item1(next.Item2);
                }
            }
        }

        public GraphicFixture()
        {
            Control = Create();
        }

        public GraphicControl Control { get; private set; }

        public void Act(Action act)
        {
            // The previous context is kept and restored in finally, so a failing act or assertion
            // does not leave the queue installed on the test thread.
            SynchronizationContext outer = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(queue);
            try
            {
                // Work posted during act lands in the queue and runs right after it, before
                // control returns to the test.
                act();
                queue.Run();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(outer);
            }
        }

        /// <summary>As the editor's CreateControlCore does; the editor then binds the property to Photo.</summary>
        public GraphicControl Create()
        {
            // The control is recorded before it is returned, so the fixture's Dispose frees it
            // even when a test fails.
            GraphicControl graphic = new GraphicControl { Enabled = true };
            controls.Add(graphic);
            return graphic;
        }

        public void Load(GraphicControl graphic)
        {
            // The left 30 columns are red and the right 30 are blue. The photo is set inside Act,
            // so the render it starts is drained before Load returns.
            Bitmap picture = new Bitmap(60, 40);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Blue);
                g.FillRectangle(new SolidBrush(Red), 0, 0, 30, 40);
            }
            Act(() => graphic.Photo = picture);
        }

        public T Find<T>(GraphicControl graphic, string name) where T : Control
        {
            // Searches all nested children. Single throws when the name matches no control or more
            // than one, so a renamed or duplicated control fails at once.
            return (T)graphic.Controls.Find(name, true).Single();
        }

        public void Release(GraphicControl graphic, string slider, int value)
        {
            ZoomTrackBarControl bar = Find<ZoomTrackBarControl>(graphic, slider);
            Act(() =>
            {
                // The value is set first. Raising the protected mouse-up handler afterwards is the
                // release that the tests expect to apply the effect.
                bar.EditValue = value;
                Raise(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            });
        }

        public void Click(GraphicControl graphic, string button)
        {
            Act(() => Raise(Find<Control>(graphic, button), "OnClick", EventArgs.Empty));
        }

        public void ClickFilter(GraphicControl graphic, GalleryItem item)
        {
            // Calls the control's non-public item-click handler by reflection, with the control
            // itself as sender. If the handler is renamed, GetMethod returns null and Invoke then
            // throws.
            Act(() => typeof(GraphicControl).GetMethod("galleryFilters_Gallery_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(graphic, new object[] { graphic, new GalleryItemClickEventArgs(item) }));
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // OnClick and OnMouseUp are protected on Control, so they are looked up non-publicly
            // and invoked with the event arguments as the single parameter.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        public void Wait(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls every 20 ms, draining posted renders between checks. Fails with "timed out"
            // once 20 seconds pass without the condition holding.
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "timed out");
                Thread.Sleep(20);
                Act(() => { });
            }
        }

        public void Dispose()
        {
            controls.ForEach(c => c.Dispose());
        }
    }

    /// <summary>
    /// These run with Brander's tests, on their thread: under Mono every WinForms synchronization context posts to
    /// the thread that made the process's first control, and Brander's tests wait for such posts on their own.
    /// </summary>
    [Collection("Brander")]
    public class GraphicControlTests : IClassFixture<GraphicFixture>
    {
        private readonly GraphicFixture fixture;
        private readonly GraphicControl graphic;

        public GraphicControlTests(GraphicFixture fixture)
        {
            this.fixture = fixture;
            graphic = fixture.Control;
            // xUnit builds a new test class for each test but shares the fixture. Reloading the
            // picture here resets the shared control to the known red and blue photo before every
            // test.
            fixture.Load(graphic);
        }

        private static Color Pixel(Image image, int x, int y)
        {
            return ((Bitmap)image).GetPixel(x, y);
        }

        private Color At(int x, int y)
        {
            return Pixel(graphic.Photo, x, y);
        }

        private void AssertOriginal()
        {
            // A 60×40 size with red at (10,20) and blue at (50,20) means no effect or frame
            // remains on the photo.
            Assert.Equal(new Size(60, 40), graphic.Photo.Size);
            Assert.Equal(GraphicFixture.Red.ToArgb(), At(10, 20).ToArgb());
            Assert.Equal(GraphicFixture.Blue.ToArgb(), At(50, 20).ToArgb());
        }

        private void Slide(string slider, int value, int neutral, Func<bool> applied)
        {
            // The effect is checked as soon as Release returns, because Act has already drained
            // the render. Releasing at the neutral value must then restore the untouched picture,
            // which also leaves the shared control clean for the next slider.
            fixture.Release(graphic, slider, value);
            Assert.True(applied(), slider);
            fixture.Release(graphic, slider, neutral);
            AssertOriginal();
        }

        [Fact]
        public void SlidersApplyTheirEffectWhenReleasedAndTheirNeutralValueTakesItOff()
        {
            Slide("zmBrightness", 50, 0, () => At(10, 20).G > 150);
            Slide("zmContrast", 50, 0, () => At(10, 20).R == 255 && At(10, 20).G == 0);
            Slide("zmGamma", 100, 0, () => At(10, 20).G > 120);
            // Opacity 50 out of 100 should give an alpha of about 255 × 0.5 ≈ 128, with one step
            // allowed for rounding. The neutral value is 100.
            Slide("zmOpacity", 50, 100, () => Math.Abs(At(10, 20).A - 128) <= 1);
            Slide("zmHueAngle", 180, 0, () => At(10, 20).R < At(10, 20).G && At(10, 20).G == At(10, 20).B);
            // A quarter turn swaps the size to 40×60, with the red half expected on top and the
            // blue half below.
            Slide("zmRotate", 90, 0, () => graphic.Photo.Size == new Size(40, 60) && At(20, 10).R > 150 && At(20, 50).B > 150);
            // Scale 50 halves both sides, so 60×40 becomes 30×20.
            Slide("zmScale", 50, 100, () => graphic.Photo.Size == new Size(30, 20));
            Slide("zmRound", 10, 0, () => At(0, 0).A == 0 && At(10, 20).A == 255);
            // Reflection 50 adds half the height below the picture, 40 + 20 = 60 rows. Row 41
            // should hold a partly transparent copy of the red half.
            Slide("zmReflectionPercentage", 50, 0, () => graphic.Photo.Height == 60 && At(10, 41).R > 100 && At(10, 41).A < 255);
        }

        [Fact]
        public void PerspectiveShadowFollowsItsSliders()
        {
            // Width and angle stay at 100 and are never reset. Only the shadow length returns to
            // 0, and AssertOriginal then shows that these two sliders alone leave the photo
            // unchanged.
            fixture.Release(graphic, "zmPerWidth", 100);
            fixture.Release(graphic, "zmPerAngle", 100);
            // Expects 20 extra columns (60 to 80), with gray shadow low at (70,25) and transparent
            // space above it at (70,5).
            Slide("zmPerShadowLength", 50, 0, () => graphic.Photo.Size == new Size(80, 40) && At(70, 25).ToArgb() == Color.Gray.ToArgb() && At(70, 5).A == 0);
        }

        [Fact]
        public void SlidersOfAPhotoTheEditorSetStartNeutral()
        {
            // A fresh control is used so slider positions left on the shared control cannot affect
            // these checks.
            GraphicControl fresh = fixture.Create();
            fixture.Load(fresh);
            fixture.Release(fresh, "zmHue", 50);
            Color turned = Pixel(fresh.Photo, 10, 20);
            Assert.True(turned.G > 180 && turned.R < 140 && turned.B < 60, turned.ToString());

            // Choosing a side alone keeps the size. The angle slider then narrows the picture from
            // 60 to 30 columns, transparent at the far edge (x 29) and opaque at the near one.
            fixture.Act(() => fixture.Find<RadioGroup>(fresh, "grpPerspective").EditValue = "right");
            Assert.Equal(new Size(60, 40), fresh.Photo.Size);
            fixture.Release(fresh, "zmPerspectiveAngle", 90);
            Assert.Equal(new Size(30, 40), fresh.Photo.Size);
            Assert.Equal(0, Pixel(fresh.Photo, 29, 5).A);
            Assert.Equal(255, Pixel(fresh.Photo, 0, 5).A);
        }

        [Fact]
        public void GalleryFiltersToggleAndTheirThumbnailsLeaveTheEffectsApplied()
        {
            GraphicControl fresh = fixture.Create();
            fixture.Load(fresh);
            // The fresh control is rotated before its filter thumbnails are made. Once all
            // thumbnails appear, the photo must still be 40×60, showing that making them does not
            // undo the effect.
            fixture.Release(fresh, "zmRotate", 90);
            var thumbnails = fixture.Find<GalleryControl>(fresh, "galleryFilters").Gallery.Groups[0].Items;
            // Thumbnail images arrive through posted renders, so Wait drains the queue until every
            // item has one.
            fixture.Wait(() => thumbnails.All(i => i.Image != null));
            Assert.Equal(new Size(40, 60), fresh.Photo.Size);

            var items = fixture.Find<GalleryControl>(graphic, "galleryFilters").Gallery.Groups[0].Items;
            fixture.Wait(() => items.All(i => i.Image != null));
            Action<string, Func<Color, bool>> toggle = (tag, filtered) =>
            {
                GalleryItem item = items.Single(i => (string)i.Tag == tag);
                // Each thumbnail must already show its filter on both halves. The first click then
                // applies the filter to the photo, and a second click on the same item removes it.
                Assert.True(filtered(Pixel(item.Image, 10, 20)) && filtered(Pixel(item.Image, 50, 20)), tag);
                fixture.ClickFilter(graphic, item);
                Assert.True(filtered(At(10, 20)) && filtered(At(50, 20)), tag);
                fixture.ClickFilter(graphic, item);
                AssertOriginal();
            };
            toggle("BlackWhite", c => c.R == c.G && c.G == c.B && (c.R == 0 || c.R == 255));
            toggle("GreyScale", c => c.R == c.G && c.G == c.B && c.R > 0 && c.R < 255);
            toggle("Sepia", c => c.R > c.G && c.G > c.B && c.B > 0);
            toggle("Solarize", c => c.R == 255 - GraphicFixture.Red.R || c.B == 255 - GraphicFixture.Blue.B);
        }

        [Fact]
        public void RemoveButtonsTakeOffOnlyAFrameTheCreateButtonsPut()
        {
            Action<string, string, Func<bool>> frame = (create, remove, framed) =>
            {
                // Remove is pressed first on an unframed photo and must change nothing. It has a
                // frame to take off only after a create.
                fixture.Click(graphic, remove);
                AssertOriginal();
                fixture.Click(graphic, create);
                Assert.True(framed(), create);
                fixture.Click(graphic, remove);
                AssertOriginal();
            };
            frame("btnPolaroidCreate", "btnPolaroidRemove", () => At(0, 0).ToArgb() == Color.Black.ToArgb() && At(5, 5).ToArgb() == Color.White.ToArgb());
            frame("btnStampCreate", "btnStampRemove", () => At(0, 0).A == 0 && At(27, 0).A == 0);
            // Film adds rows, so the 40-row picture becomes 56 rows high with black at the corner.
            frame("btnFilmCreate", "btnFilmRemove", () => graphic.Photo.Height == 56 && At(2, 1).ToArgb() == Color.Black.ToArgb());
            // Drop shadow grows 60×40 to 69×43, with black at (66,41), outside the picture's own
            // area.
            frame("btnDropShadowCreate", "btnDropShadowRemove", () => graphic.Photo.Size == new Size(69, 43) && At(66, 41).ToArgb() == Color.Black.ToArgb());
        }

        [Fact]
        public void PreviewShowsTheResultAndSavesToAFile()
        {
            PictureEdit preview = fixture.Find<PictureEdit>(graphic, "pctImage");
            fixture.Release(graphic, "zmBrightness", 50);
            // The preview is filled through a posted render, so the test waits for the brightened
            // red rather than reading the preview at once.
            fixture.Wait(() => Pixel(preview.Image, 10, 20).G > 150);
            using (TempFolder folder = new TempFolder())
            {
                string path = System.IO.Path.Combine(folder.Path, "photo.png");
                // Save without a format is expected to write PNG and keep the same pixel the photo
                // shows.
                preview.Image.Save(path);
                using (Image saved = Image.FromFile(path))
                {
                    Assert.Equal(ImageFormat.Png, saved.RawFormat);
                    Assert.Equal(At(10, 20).ToArgb(), Pixel(saved, 10, 20).ToArgb());
                }
            }

            // A picture set while a render of the previous, larger one still runs stays in the preview.
            fixture.Act(() => graphic.Photo = new Bitmap(900, 600));
            // Releasing brightness starts a render of the large 900×600 picture. Load then swaps
            // in the small picture while that render may still be running.
            fixture.Release(graphic, "zmBrightness", 40);
            fixture.Load(graphic);
            Stopwatch watch = Stopwatch.StartNew();
            // Drains posts for a full second so any late result of the large render can arrive.
            // The preview must still show the plain red of the newly loaded picture.
            fixture.Wait(() => watch.ElapsedMilliseconds > 1000);
            Assert.Equal(GraphicFixture.Red.ToArgb(), Pixel(preview.Image, 10, 20).ToArgb());
        }
    }
}
