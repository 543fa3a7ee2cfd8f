using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Minotia.DocumentManagement.PACS {
    /// <summary>
    /// Displays an image received from the PACS server
    /// </summary>
    public partial class PACSViewerControl : UserControl {
        float _currentDelta = 1;
        readonly PictureBox _pictureBox;
        Panel _panel;

        /// <summary>
        /// Standard constructor for the control
        /// </summary>
        public PACSViewerControl() {
            InitializeComponent();
            _lblError.Hide();

            _panel = new Panel();
            _panel.Dock = DockStyle.Fill;
            _panel.AutoScroll = true;

            _pictureBox = new PictureBox();
            _pictureBox.BorderStyle = BorderStyle.None;
            _pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            _pictureBox.LoadCompleted += _pictureBox_LoadCompleted;
            _pictureBox.MouseClick += _pictureBox_MouseClick;
            _pictureBox.MouseEnter += _pictureBox_MouseEnter;
            _pictureBox.MouseLeave += _pictureBox_MouseLeave;

            _panel.Controls.Add(_pictureBox);
            Controls.Add(_panel);

            //Create a timer for hiding the buttons
            _tmrButtons = new Timer();
            _tmrButtons.Interval = 1000;
            _tmrButtons.Tick += _tmrButtons_Tick;
        }

        /// <summary>
        /// Stops itself so the buttons hide once, one second after the pointer leaves.
        /// </summary>
        void _tmrButtons_Tick(object sender, EventArgs e) {
            _pnlButtons.Hide();
            _tmrButtons.Stop();
        }

        void _pictureBox_MouseEnter(object sender, EventArgs e) {
            _tmrButtons.Stop();
            _pnlButtons.Show();
        }

        void _pictureBox_MouseLeave(object sender, EventArgs e) {
            _tmrButtons.Start();
        }

        void _pictureBox_MouseClick(object sender, MouseEventArgs e) {
            int sizeChange = 0;
            // A left click grows _current by 20 pixels each way, a right click shrinks it by 20
            // while it keeps a pixel each way, and any other button resets it to _original.
            if (e.Button == MouseButtons.Left) {
                sizeChange = 20;
            } else if (e.Button == MouseButtons.Right) {
                sizeChange = -20;
            }

            var previous = _current;
            if (sizeChange == 0) {
                _current = _original;
            } else if (_pictureBox.Image.Width + sizeChange > 0 && _pictureBox.Image.Height + sizeChange > 0) {
                var resized = new Bitmap(_pictureBox.Image.Width + sizeChange, _pictureBox.Image.Height + sizeChange);
                using (var gfx = Graphics.FromImage(resized)) {
                    gfx.DrawImage(_current, 0, 0, _pictureBox.Image.Width + sizeChange, _pictureBox.Image.Height + sizeChange);
                }
                _current = resized;
            }
            // A copy that an earlier click made is no longer used
            if (previous != _current && previous != _original) {
                previous.Dispose();
            }

            _pictureBox.Image = Util.DrawImageWithBorder(_current);

            RepositionImage();
        }

        void _pictureBox_LoadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e) {
            _pictureBox.Show();
        }

        /// <summary>
        /// Gets or sets the URL of the image to display
        /// </summary>
        public Uri Url {
            get {
                return _url;
            }
            set {
                _url = value;
                // Everything is hidden first so a failed load leaves only the error message.
                _lblError.Hide();
                _panel.Hide();
                _pnlButtons.Hide();

                try {
                    // Downloads synchronously on the calling thread. Only a WebException is
                    // caught, so other failures propagate. _original and _current start as the
                    // same Image instance.
                    // The response is closed once read, so that its connection serves the next request.
                    Image img;
                    using (var response = WebRequest.Create(value).GetResponse()) {
                        img = _original = _current = Image.FromStream(response.GetResponseStream());
                    }
                    _pictureBox.Image = Util.DrawImageWithBorder(img);
                    _originalSize = new Size(img.Width,img.Height);
                    _pictureBox.Width = img.Width;
                    _pictureBox.Height = img.Height;
                    RepositionImage();
                    _panel.Show();
                } catch (WebException) {
                    _lblError.Text = Properties.Resources.WebException;
                    _lblError.Show();
                }
            }
        }

        void RepositionImage() {
            // Centres the picture when it is smaller than the panel, e.g. panel 500 wide and
            // picture 300 gives Left 100. When it is larger it sits at 0 and the panel's
            // AutoScroll takes over.
            _pictureBox.Left = _panel.Width - _pictureBox.Width > 0 ? (_panel.Width - _pictureBox.Width) / 2 : 0;
            _pictureBox.Top = _panel.Height - _pictureBox.Height > 0 ? (_panel.Height - _pictureBox.Height) / 2 : 0;
            _pnlButtons.Left = _pictureBox.Left + 2;
            _pnlButtons.Top = _pictureBox.Top + 2;
        }

        /// <summary>
        /// Gets the image being displayed in the Picturebox
        /// </summary>
        public Image Image {
            get {
                return _pictureBox.Image;
            }
            set {
                _pictureBox.Image = value;
            }
        }

        private void PACSViewerControl_Resize(object sender, EventArgs e) {
            RepositionImage();
        }

        private Image _original;
        private Image _current;
        private Uri _url;

        private void _btnZoom_Click(object sender, EventArgs e) {
            // One handler serves all three zoom buttons and dispatches on sender.
            if (sender == _btnZoomIn) {
                Zoom(ZoomType.In);
            } if (sender == _btnZoomOut) {
                Zoom(ZoomType.Out);
            } if (sender == _btnZoomOrig) {
                Zoom(ZoomType.Original);
            }
        }

        private void Zoom(ZoomType zoomType) {
            float delta = 0;
            switch (zoomType) {
                case ZoomType.In:
                    delta = 1.2f;
                    break;
                case ZoomType.Out:
                    delta = 0.8f;
                    break;
                case ZoomType.Original:
                    break;
            }

            //Show original size
            if (delta == 0) {
                _pictureBox.Size = _originalSize;
            } else {
                // The steps are not inverses: 1.2 × 0.8 = 0.96, so zooming in then out leaves the
                // picture at 96% of its former size.
                _currentDelta *= delta;
                // With StretchImage the image follows the box, so scaling the box zooms the image,
                // e.g. 500×400 becomes 600×480.
                _pictureBox.Scale(new SizeF(delta,delta));
            }

            RepositionImage();
        }

        enum ZoomType {
            In,
            Out,
            Original
        }

        /// <summary>
        /// Shared by the buttons and their panel, so the buttons stay visible while the pointer is
        /// over them.
        /// </summary>
        private void _btnZoom_MouseEnter(object sender, EventArgs e) {
            _tmrButtons.Stop();
        }

        private Size _originalSize;

        private Timer _tmrButtons;
    }
}
