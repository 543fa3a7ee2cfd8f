/*
 * These tests run a real HTTP server on a loopback port and point a PACSViewerControl at it. The
 * server makes solid-colour PNGs sized from the request path. Show hosts the viewer in a visible
 * form, created on first call, and sets its Url. Tests then raise pointer events by reflection or
 * click the viewer's buttons, and check the image, the picture's bounds and which controls are
 * visible. xUnit makes a new instance for each test, so the constructor and Dispose wrap every
 * test with its own server and form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Minotia.DocumentManagement.PACS.Tests {
    /// <summary>
    /// Drives a PACSViewerControl in a shown form, serving generated images over HTTP on 127.0.0.1
    /// </summary>
    public class PACSViewerControlTests : IDisposable {
        /// <summary>
        /// Every served image is filled with this colour, so AssertBordered can check the centre
        /// pixel to confirm the received image was drawn.
        /// </summary>
        static readonly Color _fill = Color.SteelBlue;
        readonly HttpListener _server = new HttpListener();
        readonly string _baseUrl;
        Form _form;
        PACSViewerControl _viewer;

        public PACSViewerControlTests() {
            // Binding to port 0 lets the system pick a free port. The probe is stopped at once so
            // the HttpListener prefix can claim that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _baseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            _server.Prefixes.Add(_baseUrl);
            _server.Start();
            // GetContext blocks until a request arrives, so Serve loops on a pool thread while the
            // test thread drives the form.
            Task.Run(() => Serve());
        }

        public void Dispose() {
            _form.Dispose();
            _server.Close();
        }

        /// <summary>
        /// Answers /WxH.png with a plain image of that size, and anything else with 404
        /// </summary>
        void Serve() {
            while (_server.IsListening) {
                HttpListenerContext context;
                try {
                    context = _server.GetContext();
                } catch (Exception) {
                    return; // closed by Dispose
                }
                // For example, "/300x200.png" becomes "300x200" and then ["300", "200"].
                // "/missing.png" becomes ["missing"], which has one part and gets a 404.
                var size = context.Request.Url.AbsolutePath.Trim('/').Replace(".png", "").Split('x');
                if (size.Length == 2) {
                    using (var bitmap = new Bitmap(int.Parse(size[0]), int.Parse(size[1])))
                    using (var gfx = Graphics.FromImage(bitmap)) {
                        gfx.Clear(_fill);
                        bitmap.Save(context.Response.OutputStream, ImageFormat.Png);
                    }
                } else {
                    context.Response.StatusCode = 404;
                }
                // Closing the response sends it, whether it holds the image or the 404 status.
                context.Response.Close();
            }
        }

        /// <summary>
        /// Sets the viewer's Url, first hosting the viewer in a shown form: on the test's own thread,
        /// as the viewer's timer only ticks on the thread that made it, and away from the pointer,
        /// whose own moves would show or hold the buttons
        /// </summary>
        Uri Show(string path) {
            if (_viewer == null) {
                // The form sits at (50, 50), so a pointer at the screen origin is outside it.
                Cursor.Position = Point.Empty;
                _form = new Form();
                _form.StartPosition = FormStartPosition.Manual;
                _form.Location = new Point(50, 50);
                _form.ClientSize = new Size(600, 500);
                _viewer = new PACSViewerControl();
                _viewer.Size = new Size(500, 400);
                _form.Controls.Add(_viewer);
                _form.Show();
            }
            var url = new Uri(_baseUrl + path);
            _viewer.Url = url;
            return url;
        }

        PictureBox Picture {
            // The PictureBox sits inside one of the viewer's panels. Single fails the test if
            // there is none or more than one.
            get { return _viewer.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<PictureBox>()).Single(); }
        }

        Control Find(string name) {
            // Passing true searches all nested controls, so controls inside the button panel are
            // found by name.
            return _viewer.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Raises a pointer event as the system would, through the control's protected On... method
        /// </summary>
        static void Raise(Control control, string method, EventArgs e) {
            // The protected method is looked up on Control and invoked on the given control, so
            // overrides run and event handlers fire.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        static void Click(Control control, MouseButtons button) {
            Raise(control, "OnMouseClick", new MouseEventArgs(button, 1, 10, 10, 0));
        }

        static void AssertBordered(Image image, int width, int height) {
            var bitmap = (Bitmap)image;
            Assert.Equal(new Size(width, height), bitmap.Size);
            // Util's border runs through (0, 0) and (width - 1, height - 1), so both corners are
            // gray while the centre keeps the served fill.
            Assert.Equal(Color.Gray.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), bitmap.GetPixel(width - 1, height - 1).ToArgb());
            Assert.Equal(_fill.ToArgb(), bitmap.GetPixel(width / 2, height / 2).ToArgb());
        }

        /// <summary>
        /// Pumps messages for the given time, or until the condition holds
        /// </summary>
        static void Pump(int milliseconds, Func<bool> until) {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds && !until()) {
                // DoEvents lets the form's timer and queued messages run on this thread while
                // waiting. The sleep keeps the loop from spinning.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void ShowsReceivedImageCentredWithBorder() {
            var url = Show("300x200.png");

            AssertBordered(_viewer.Image, 300, 200);
            // A 300x200 picture in the 500x400 viewer is centred at ((500 - 300) / 2, (400 - 200)
            // / 2) = (100, 100).
            Assert.Equal(new Point(100, 100), Picture.Location);
            Assert.False(Find("_lblError").Visible);
            Assert.Equal(url, _viewer.Url);
        }

        [Fact]
        public void ShowsErrorWhenImageCannotBeReceived() {
            Show("missing.png");

            Assert.True(Find("_lblError").Visible);
            Assert.Equal("The image could not be received from the PACS server.", Find("_lblError").Text);
            Assert.False(Picture.Parent.Visible);

            Show("300x200.png");
            Assert.False(Find("_lblError").Visible);
            Assert.True(Picture.Parent.Visible);
        }

        [Fact]
        public void KeepsPictureCentredOrAtOriginWhenResized() {
            Show("300x200.png");

            _viewer.Size = new Size(200, 100);
            // When the viewer is smaller than the picture, the picture sits at the origin instead
            // of taking a negative offset.
            Assert.Equal(new Point(0, 0), Picture.Location);

            _viewer.Size = new Size(500, 400);
            Assert.Equal(new Point(100, 100), Picture.Location);
        }

        [Fact]
        public void ClickGrowsShrinksAndRestoresImage() {
            Show("300x200.png");

            Click(Picture, MouseButtons.Left);
            // A left click adds 20 to each side and a right click takes 20 away. Nine right clicks
            // from 300x200 reach 120x20, and the tenth, which would leave height 0, is expected to
            // change nothing.
            AssertBordered(_viewer.Image, 320, 220);
            Click(Picture, MouseButtons.Left);
            AssertBordered(_viewer.Image, 340, 240);
            Click(Picture, MouseButtons.Right);
            AssertBordered(_viewer.Image, 320, 220);
            Click(Picture, MouseButtons.Middle);
            AssertBordered(_viewer.Image, 300, 200);
            for (var i = 0; i < 10; i++) {
                Click(Picture, MouseButtons.Right);
            }
            AssertBordered(_viewer.Image, 120, 20);
        }

        [Fact]
        public void ZoomButtonsScaleAndRestorePicture() {
            Show("300x200.png");
            // PerformClick only clicks a button that can be selected, so the button panel is shown
            // first by entering the picture.
            Raise(Picture, "OnMouseEnter", EventArgs.Empty);

            ((Button)Find("_btnZoomIn")).PerformClick();
            // Zoom in gives 300 × 1.2 = 360 and 200 × 1.2 = 240, centred at (70, 80). Zoom out
            // scales the current size to 288x192 at (106, 104), not back to 300x200.
            Assert.Equal(new Rectangle(70, 80, 360, 240), Picture.Bounds);
            ((Button)Find("_btnZoomOut")).PerformClick();
            Assert.Equal(new Rectangle(106, 104, 288, 192), Picture.Bounds);
            ((Button)Find("_btnZoomOrig")).PerformClick();
            Assert.Equal(new Rectangle(100, 100, 300, 200), Picture.Bounds);
        }

        [Fact]
        public void ButtonsShowOverPictureAndHideASecondAfterPointerLeaves() {
            Show("300x200.png");
            var buttons = Find("_pnlButtons");
            Assert.False(buttons.Visible);

            Raise(Picture, "OnMouseEnter", EventArgs.Empty);
            Assert.True(buttons.Visible);
            Raise(Picture, "OnMouseLeave", EventArgs.Empty);
            Assert.True(buttons.Visible);
            // Waits up to three seconds for the panel to hide, then the assert confirms it did.
            Pump(3000, () => !buttons.Visible);
            Assert.False(buttons.Visible);

            Raise(Picture, "OnMouseEnter", EventArgs.Empty);
            Raise(Picture, "OnMouseLeave", EventArgs.Empty);
            Raise(Find("_btnZoomIn"), "OnMouseEnter", EventArgs.Empty);
            // Pointing at a button after leaving the picture keeps the panel shown past its
            // one-second delay.
            Pump(1500, () => !buttons.Visible);
            Assert.True(buttons.Visible);
        }
    }
}
