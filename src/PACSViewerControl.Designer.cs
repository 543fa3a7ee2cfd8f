namespace Minotia.DocumentManagement.PACS {
    partial class PACSViewerControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this._lblError = new System.Windows.Forms.Label();
            this._btnZoomIn = new System.Windows.Forms.Button();
            this._btnZoomOut = new System.Windows.Forms.Button();
            this._pnlButtons = new System.Windows.Forms.Panel();
            this._btnZoomOrig = new System.Windows.Forms.Button();
            this._pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblError
            // 
            this._lblError.BackColor = System.Drawing.Color.Transparent;
            this._lblError.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblError.Location = new System.Drawing.Point(0, 0);
            this._lblError.Name = "_lblError";
            this._lblError.Size = new System.Drawing.Size(150, 150);
            this._lblError.TabIndex = 0;
            this._lblError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _btnZoomIn
            // 
            this._btnZoomIn.BackColor = System.Drawing.Color.WhiteSmoke;
            this._btnZoomIn.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this._btnZoomIn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this._btnZoomIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnZoomIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnZoomIn.Location = new System.Drawing.Point(2, 2);
            this._btnZoomIn.Name = "_btnZoomIn";
            this._btnZoomIn.Size = new System.Drawing.Size(26, 23);
            this._btnZoomIn.TabIndex = 1;
            this._btnZoomIn.TabStop = false;
            this._btnZoomIn.Text = "+";
            this._btnZoomIn.UseVisualStyleBackColor = false;
            this._btnZoomIn.Click += new System.EventHandler(this._btnZoom_Click);
            this._btnZoomIn.MouseEnter += new System.EventHandler(this._btnZoom_MouseEnter);
            // 
            // _btnZoomOut
            // 
            this._btnZoomOut.BackColor = System.Drawing.Color.WhiteSmoke;
            this._btnZoomOut.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this._btnZoomOut.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this._btnZoomOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnZoomOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnZoomOut.Location = new System.Drawing.Point(29, 2);
            this._btnZoomOut.Name = "_btnZoomOut";
            this._btnZoomOut.Size = new System.Drawing.Size(26, 23);
            this._btnZoomOut.TabIndex = 1;
            this._btnZoomOut.TabStop = false;
            this._btnZoomOut.Text = "-";
            this._btnZoomOut.UseVisualStyleBackColor = false;
            this._btnZoomOut.Click += new System.EventHandler(this._btnZoom_Click);
            this._btnZoomOut.MouseEnter += new System.EventHandler(this._btnZoom_MouseEnter);
            // 
            // _pnlButtons
            // 
            this._pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this._pnlButtons.Controls.Add(this._btnZoomOrig);
            this._pnlButtons.Controls.Add(this._btnZoomOut);
            this._pnlButtons.Controls.Add(this._btnZoomIn);
            this._pnlButtons.Location = new System.Drawing.Point(4, 46);
            this._pnlButtons.Name = "_pnlButtons";
            this._pnlButtons.Size = new System.Drawing.Size(84, 27);
            this._pnlButtons.TabIndex = 2;
            this._pnlButtons.MouseEnter += new System.EventHandler(this._btnZoom_MouseEnter);
            // 
            // _btnZoomOrig
            // 
            this._btnZoomOrig.BackColor = System.Drawing.Color.WhiteSmoke;
            this._btnZoomOrig.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this._btnZoomOrig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnZoomOrig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnZoomOrig.Location = new System.Drawing.Point(56, 2);
            this._btnZoomOrig.Name = "_btnZoomOrig";
            this._btnZoomOrig.Size = new System.Drawing.Size(26, 23);
            this._btnZoomOrig.TabIndex = 1;
            this._btnZoomOrig.TabStop = false;
            this._btnZoomOrig.Text = "O";
            this._btnZoomOrig.UseVisualStyleBackColor = false;
            this._btnZoomOrig.Click += new System.EventHandler(this._btnZoom_Click);
            this._btnZoomOrig.MouseEnter += new System.EventHandler(this._btnZoom_MouseEnter);
            // 
            // PACSViewerControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._pnlButtons);
            this.Controls.Add(this._lblError);
            this.Name = "PACSViewerControl";
            this.Resize += new System.EventHandler(this.PACSViewerControl_Resize);
            this._pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label _lblError;
        private System.Windows.Forms.Button _btnZoomIn;
        private System.Windows.Forms.Button _btnZoomOut;
        private System.Windows.Forms.Panel _pnlButtons;
        private System.Windows.Forms.Button _btnZoomOrig;
    }
}
