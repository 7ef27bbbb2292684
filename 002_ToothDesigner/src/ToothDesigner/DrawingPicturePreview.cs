/*
 * Shows a picture in a zoomable preview where the user marks two fit points, draws coloured lines,
 * and realigns the picture in world space from those points and a typed distance. The constructor
 * binds the form to the drawing data held in the picture's tag, creating it if absent, so lines
 * and points stay with the picture after the form closes. Every change to lines, points or
 * visibility options goes through RedrawMarkings, which rebuilds a marked copy of the image and
 * gives it to the preview box. A line being dragged is instead painted live on the control, and is
 * converted to image pixels only when the mouse is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CncView.XyzDrawing;
using ToothDesigner.Properties;
using ToothDesigner.Serialization;
using ToothDesigner.Utilities;
using Timer=System.Windows.Forms.Timer;
// ReSharper disable LocalizableElement

namespace ToothDesigner
{
    internal class DrawingPicturePreview : Form
    {
        /// <summary>
        /// Size in image pixels of the cross drawn at a fit point; the high-visibility circles are
        /// multiples of it.
        /// </summary>
        private const int   MarkSize = 10;

        /// <summary>
        /// The same object as the picture tag's DrawingData, so edits made here persist on the
        /// picture.
        /// </summary>
        private readonly PictureDrawingData    _drawingData;
        private readonly IPictureManager        _manager;
        private readonly DrawingPicture         _picture;
        /// <summary>
        /// True only between a plain left press in draw mode and the next mouse up or draw-mode
        /// toggle.
        /// </summary>
        private bool                           _drawing;
        private Color                          _drawingColor;
        private bool                           _drawingEnabled;
        /// <summary>
        /// Both drag points are in control coordinates, not image pixels.
        /// </summary>
        private Point                          _drawingPointDown;
        private Point                          _drawingPointMove;
        /// <summary>
        /// Owned by this form: replaced on every redraw and disposed in Dispose.
        /// </summary>
        private Bitmap?                           _markedPicture;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SaveFileDialog saveImageDialog;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toggleAutoFitButton;
        private CncView.Controls.ToolStripNumberControl distanceUpDown;
        private CncView.Controls.ImageBox previewBox;
        private System.Windows.Forms.ToolStripButton toggleTransparencyButton;
        private System.Windows.Forms.ToolStripMenuItem drawingSetColor;
        private System.Windows.Forms.ColorDialog drawingColorBox;
        private System.Windows.Forms.ToolStripMenuItem highVisibilityPoints;
        private System.Windows.Forms.ToolStripMenuItem highVisibilityLines;
        private System.Windows.Forms.ToolStripButton drawingEnableButton;
        private System.Windows.Forms.ToolStripButton helpButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// Loads the saved drawing colour and paints it into a 16x16 swatch used as the colour menu
        /// item's icon.
        /// </summary>
        private DrawingPicturePreview()
        {
            InitializeComponent();
            _drawingColor = Settings.Default.DrawingColor;
            drawingSetColor.Image = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(drawingSetColor.Image))
            {
                graphics.Clear(_drawingColor);
            }
        }

        public DrawingPicturePreview(DrawingPicture picture, IPictureManager manager, double defaultPitch)
            : this()
        {
            // The cast requires the picture's Tag to be a PictureTag.
            var tag = (Utilities.PictureTag)picture.Tag;
            if (tag.DrawingData == null) {
                tag.DrawingData = new PictureDrawingData();
            }
            _drawingData = tag.DrawingData;
            _picture = picture;
            _manager = manager;
            // RedrawMarkings sets the preview image, so it must run before ZoomToFit has something
            // to fit.
            RedrawMarkings();
            previewBox.ZoomToFit();
            distanceUpDown.NumericUpDownControl.Value = (decimal) defaultPitch;
        }

        /// <summary>
        /// Draws an X centred on the point by translating the transform, so the lines can be given
        /// around the origin. ResetTransform then returns to the identity rather than the previous
        /// transform. With high visibility, three circles of radius 15, 22.5 and 30 pixels are
        /// added (MarkSize times 1.5, 2.25 and 3).
        /// </summary>
        private static void DrawPoint(Point point, Graphics g, Color color, bool highVisibility)
        {
            System.Drawing.Drawing2D.Matrix matrix = g.Transform;
            matrix.Translate(point.X, point.Y);
            g.Transform = matrix;
            using var pen = new Pen(color, 2.0f);
            g.DrawLine(pen, -MarkSize/2, -MarkSize/2, MarkSize/2, MarkSize/2);
            g.DrawLine(pen, MarkSize/2, -MarkSize/2, -MarkSize/2, MarkSize/2);

            if (highVisibility)
            {
                for (var i = 0; i < 3; ++i)
                {
                    var pos = -MarkSize * (1.5f + (i * 0.75f));
                    var size = 2 * MarkSize * (1.5f + (i * 0.75f));
                    var rect = new RectangleF(pos, pos, size, size);
                    g.DrawEllipse(pen, rect);
                }
            }
            g.ResetTransform();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _markedPicture?.Dispose();
            }
            
            base.Dispose(disposing);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The window layout is stored on closing and restored in OnLoad.
            new WindowSettings(this).Save();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            new WindowSettings(this).Load();
        }

        private void DisplayHelp(object sender, EventArgs e)
        {
            MessageBox.Show(this, Resources.RealignImageHelp, Resources.RealignImageHelpTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void FitImage(object sender, EventArgs e)
        {
            previewBox.ZoomToFit();
        }

        private void OnPreviewBoxMouseClick(object sender, MouseEventArgs e)
        {
            // Converts a control point to image pixels: subtract the viewport offset, scale by the
            // zoom percent, then add the visible source region's offset. Example: click (150,120),
            // viewport at (50,20), zoom 200 gives (50,50); with a source region at (10,0) the
            // result is (60,50).
            Point point = e.Location - new Size(previewBox.GetImageViewPort().Location);
            point.X = (int) (point.X*100f/previewBox.Zoom) + (previewBox.GetSourceImageRegion().X);
            point.Y = (int) (point.Y*100f/previewBox.Zoom) + (previewBox.GetSourceImageRegion().Y);
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // The modifiers must match exactly, so Ctrl+Shift sets neither point. A plain
                    // click returns without redrawing.
                    if (ModifierKeys == Keys.Control)
                    {
                        _drawingData.FitStart = point;
                    }
                    else if (ModifierKeys == Keys.Shift)
                    {
                        _drawingData.FitEnd = point;
                    }
                    else
                    {
                        return;
                    }
                    RedrawMarkings();
                    break;
            }
        }

        private void OnPreviewBoxMouseDown(object sender, MouseEventArgs e)
        {
            // Only a plain left press while draw mode is on starts a line.
            if (e.Button != MouseButtons.Left || ModifierKeys != Keys.None || !_drawingEnabled)
                return;
            // Auto-pan is switched off while dragging so the drag draws a line instead of moving
            // the image; it is switched back on when the line is finished or dropped.
            previewBox.AutoPan = false;
            _drawingPointDown = _drawingPointMove = e.Location;
            _drawing = true;
        }

        private void OnPreviewBoxMouseMove(object sender, MouseEventArgs e)
        {
            if (!_drawing)
                return;
            _drawingPointMove = e.Location;
            // Refresh raises Paint, which draws the rubber-band line to the current pointer.
            previewBox.Refresh();
        }

        private void OnPreviewBoxMouseUp(object sender, MouseEventArgs e)
        {
            if (!_drawing) return;
            // A right-button release during a drag discards the line without storing it.
            if (e.Button == MouseButtons.Right)
            {
                previewBox.AutoPan = true;
                _drawing = false;
                previewBox.Refresh();
                return;
            }
            previewBox.AutoPan = true;
            _drawing = false;
            // Both ends use the same conversion as a click, so stored lines are in image pixels
            // and scale with the image.
            Point point1 = _drawingPointDown - new Size(previewBox.GetImageViewPort().Location);
            point1.X = (int) (point1.X*100f/previewBox.Zoom) + (previewBox.GetSourceImageRegion().X);
            point1.Y = (int) (point1.Y*100f/previewBox.Zoom) + (previewBox.GetSourceImageRegion().Y);
            Point point2 = _drawingPointMove - new Size(previewBox.GetImageViewPort().Location);
            point2.X = (int) (point2.X*100f/previewBox.Zoom) + (previewBox.GetSourceImageRegion().X);
            point2.Y = (int) (point2.Y*100f/previewBox.Zoom) + (previewBox.GetSourceImageRegion().Y);
            var item = new PictureLine(_drawingColor, point1, point2);
            _drawingData.DrawnLines.Add(item);
            RedrawMarkings();
        }

        /// <summary>
        /// Draws the line in progress straight onto the control in screen coordinates, always
        /// without high visibility.
        /// </summary>
        private void OnPreviewBoxPaint(object sender, PaintEventArgs e)
        {
            if (!_drawing)
                return;
            Graphics graphics = e.Graphics;
            var pictureLine = new PictureLine(_drawingColor, _drawingPointDown, _drawingPointMove);
            pictureLine.Draw(graphics, false);
        }

        private void OnZoomChanged(object sender, EventArgs e)
        {
            Text = string.Format(Resources.PicturePreviewTitle, _picture.Description, previewBox.Zoom);
        }

        private void RealignImage(object sender, EventArgs e)
        {
            // Point.IsEmpty means (0,0), so a fit point placed on pixel (0,0) counts as unset.
            if (_drawingData.FitStart.IsEmpty || _drawingData.FitEnd.IsEmpty ||
                distanceUpDown.NumericUpDownControl.Value == decimal.Zero)
            {
                MessageBox.Show(this, Resources.RealignImageHelp, Resources.RealignImageHelpTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var start = _picture.PixelToWorld(_drawingData.FitStart);
            var end = _picture.PixelToWorld(_drawingData.FitEnd);
            // zoom is the typed distance divided by the measured world distance. Example: start
            // (0,0) and end (0,5) give distance 5; with 10 typed, zoom is 2, and atan2 gives π/2,
            // so Rotation is -90 degrees.
            double distance = Math.Sqrt(Math.Pow(start.X - end.X, 2.0) + Math.Pow(start.Y - end.Y, 2.0));
            double zoom = (double) distanceUpDown.NumericUpDownControl.Value/distance;
            double angle = -Math.Atan2(end.Y - start.Y, end.X - start.X);
            // The picture turns about the start point with its position cleared, and the manager
            // is then told which list entry changed.
            _picture.RotationCenter = start;
            _picture.Position = CncView.Geometry.Point3D.Zero;
            _picture.Rotation = (float) (angle/Math.PI*180.0);
            _picture.Zoom = (float) zoom;
            _manager.NotifyDataChanged(_manager.List.IndexOf(_picture));
        }

        /// <summary>
        /// Always copies the unmarked source image, so removed lines or moved points leave no
        /// trace. Lines are drawn first and the fit points on top: start in red, end in yellow.
        /// </summary>
        private void RedrawMarkings()
        {
            _markedPicture?.Dispose();
            _markedPicture = new Bitmap(_picture.Image);
            using (Graphics graphics = Graphics.FromImage(_markedPicture)) {
                foreach (var drawnLine in _drawingData.DrawnLines) {
                    drawnLine.Draw(graphics, highVisibilityLines.Checked);
                }
                if (!_drawingData.FitStart.IsEmpty) {
                    DrawPoint(_drawingData.FitStart, graphics, Color.Red, highVisibilityPoints.Checked);
                }
                if (!_drawingData.FitEnd.IsEmpty) {
                    DrawPoint(_drawingData.FitEnd, graphics, Color.Yellow, highVisibilityPoints.Checked);
                }
            }
            previewBox.Image = _markedPicture;
        }

        private void RemoveAllLines(object sender, EventArgs e)
        {
            _drawingData.DrawnLines.Clear();
            RedrawMarkings();
        }

        private void RemoveLastLine(object sender, EventArgs e)
        {
            if (_drawingData.DrawnLines.Count > 0)
                _drawingData.DrawnLines.RemoveAt(_drawingData.DrawnLines.Count - 1);
            RedrawMarkings();
        }

        private void ResetZoom(object sender, EventArgs e)
        {
            // Unchecking raises ToggleAutoFit, which turns SizeToFit off so it does not override
            // the 100% zoom.
            toggleAutoFitButton.Checked = false;
            previewBox.Zoom = 100;
        }

        private void SaveImage(object sender, EventArgs e)
        {
            if (saveImageDialog.ShowDialog(this) != DialogResult.OK)
                return;

            System.Drawing.Imaging.ImageFormat format;

            // Any filter index other than 2 or 3 saves as JPEG.
            switch (saveImageDialog.FilterIndex)
            {
                case 1: format = System.Drawing.Imaging.ImageFormat.Jpeg; break;
                case 2: format = System.Drawing.Imaging.ImageFormat.Png;  break;
                case 3: format = System.Drawing.Imaging.ImageFormat.Bmp;  break;
                default: format = System.Drawing.Imaging.ImageFormat.Jpeg; break;
            }

            try
            {
                // Saves the unmarked source image; drawn lines and points are not included.
                _picture.Image.Save(saveImageDialog.FileName, format);
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                MessageBox.Show(this, string.Format(Resources.SavingImageError, ex),
                    Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void SetDrawingColor(object sender, EventArgs e)
        {
            if (drawingColorBox.ShowDialog() != DialogResult.OK)
                return;
            _drawingColor = drawingColorBox.Color;
            // Stored in the settings so the next form starts with this colour; the swatch is then
            // repainted in place.
            Settings.Default.DrawingColor = _drawingColor;
            using (Graphics graphics = Graphics.FromImage(drawingSetColor.Image))
            {
                graphics.Clear(_drawingColor);
            }
        }

        private void ToggleAutoFit(object sender, EventArgs e)
        {
            previewBox.SizeToFit = toggleAutoFitButton.Checked;
        }

        private void ToggleDrawMode(object sender, EventArgs e)
        {
            // In draw mode, click-to-zoom is turned off so clicks draw instead. Toggling also ends
            // any drag in progress and restores auto-pan.
            previewBox.ZoomOnClick = !drawingEnableButton.Checked;
            _drawingEnabled = drawingEnableButton.Checked;
            previewBox.AutoPan = true;
            _drawing = false;
        }

        private void ToggleHighVisibilityLines(object sender, EventArgs e)
        {
            RedrawMarkings();
        }

        private void ToggleHighVisibilityPoints(object sender, EventArgs e)
        {
            RedrawMarkings();
        }

        private void ToggleTransparency(object sender, EventArgs e)
        {
            Opacity = toggleTransparencyButton.Checked ? 0.5 : 1.0;
        }

        /// <summary>
        /// Builds the toolbar and preview box and wires their events to the handlers above; texts
        /// and layout come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawingPicturePreview));
            System.Windows.Forms.ToolStripLabel distanceLabel = new System.Windows.Forms.ToolStripLabel();
            this.drawingSetColor = new System.Windows.Forms.ToolStripMenuItem();
            this.highVisibilityPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.highVisibilityLines = new System.Windows.Forms.ToolStripMenuItem();
            this.saveImageDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            System.Windows.Forms.ToolStripButton saveImageButton = new System.Windows.Forms.ToolStripButton();
            this.toggleAutoFitButton = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripButton fitImageButton = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripButton resetZoomButton = new System.Windows.Forms.ToolStripButton();
            this.toggleTransparencyButton = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.distanceUpDown = new CncView.Controls.ToolStripNumberControl();
            System.Windows.Forms.ToolStripButton realignImageButton = new System.Windows.Forms.ToolStripButton();
            this.helpButton = new System.Windows.Forms.ToolStripButton();
            this.drawingEnableButton = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripDropDownButton drawingOptionsButton = new System.Windows.Forms.ToolStripDropDownButton();
            System.Windows.Forms.ToolStripMenuItem drawingRemoveLast = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem drawingRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.previewBox = new CncView.Controls.ImageBox();
            this.drawingColorBox = new System.Windows.Forms.ColorDialog();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // distanceLabel
            // 
            distanceLabel.Name = "distanceLabel";
            resources.ApplyResources(distanceLabel, "distanceLabel");
            // 
            // drawingSetColor
            // 
            this.drawingSetColor.Name = "drawingSetColor";
            resources.ApplyResources(this.drawingSetColor, "drawingSetColor");
            this.drawingSetColor.Click += new System.EventHandler(this.SetDrawingColor);
            // 
            // highVisibilityPoints
            // 
            this.highVisibilityPoints.CheckOnClick = true;
            this.highVisibilityPoints.Name = "highVisibilityPoints";
            resources.ApplyResources(this.highVisibilityPoints, "highVisibilityPoints");
            this.highVisibilityPoints.CheckedChanged += new System.EventHandler(this.ToggleHighVisibilityPoints);
            // 
            // highVisibilityLines
            // 
            this.highVisibilityLines.CheckOnClick = true;
            this.highVisibilityLines.Name = "highVisibilityLines";
            resources.ApplyResources(this.highVisibilityLines, "highVisibilityLines");
            this.highVisibilityLines.CheckedChanged += new System.EventHandler(this.ToggleHighVisibilityLines);
            // 
            // saveImageDialog
            // 
            resources.ApplyResources(this.saveImageDialog, "saveImageDialog");
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            saveImageButton,
            this.toggleAutoFitButton,
            fitImageButton,
            resetZoomButton,
            this.toggleTransparencyButton,
            toolStripSeparator1,
            distanceLabel,
            this.distanceUpDown,
            realignImageButton,
            this.helpButton,
            this.toolStripSeparator2,
            this.drawingEnableButton,
            drawingOptionsButton});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // saveImageButton
            // 
            saveImageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            saveImageButton.Image = global::ToothDesigner.Properties.Resources.SaveAs;
            resources.ApplyResources(saveImageButton, "saveImageButton");
            saveImageButton.Name = "saveImageButton";
            saveImageButton.Click += new System.EventHandler(this.SaveImage);
            // 
            // toggleAutoFitButton
            // 
            this.toggleAutoFitButton.CheckOnClick = true;
            this.toggleAutoFitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toggleAutoFitButton.Image = global::ToothDesigner.Properties.Resources.ZoomOptimal;
            resources.ApplyResources(this.toggleAutoFitButton, "toggleAutoFitButton");
            this.toggleAutoFitButton.Name = "toggleAutoFitButton";
            this.toggleAutoFitButton.CheckedChanged += new System.EventHandler(this.ToggleAutoFit);
            // 
            // fitImageButton
            // 
            fitImageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            fitImageButton.Image = global::ToothDesigner.Properties.Resources.ZoomPage;
            resources.ApplyResources(fitImageButton, "fitImageButton");
            fitImageButton.Name = "fitImageButton";
            fitImageButton.Click += new System.EventHandler(this.FitImage);
            // 
            // resetZoomButton
            // 
            resetZoomButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resetZoomButton.Image = global::ToothDesigner.Properties.Resources.Zoom100Percent;
            resources.ApplyResources(resetZoomButton, "resetZoomButton");
            resetZoomButton.Name = "resetZoomButton";
            resetZoomButton.Click += new System.EventHandler(this.ResetZoom);
            // 
            // toggleTransparencyButton
            // 
            this.toggleTransparencyButton.CheckOnClick = true;
            this.toggleTransparencyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toggleTransparencyButton.Image = global::ToothDesigner.Properties.Resources.Transparent;
            resources.ApplyResources(this.toggleTransparencyButton, "toggleTransparencyButton");
            this.toggleTransparencyButton.Name = "toggleTransparencyButton";
            this.toggleTransparencyButton.CheckedChanged += new System.EventHandler(this.ToggleTransparency);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // distanceUpDown
            // 
            this.distanceUpDown.DecimalPlaces = 3;
            this.distanceUpDown.Margin = new System.Windows.Forms.Padding(0, 4, 0, 2);
            // Mono's tool strip sizes a hosted NumericUpDown to its spinner alone without this.
            this.distanceUpDown.NumericUpDownControl.MinimumSize = new System.Drawing.Size(80, 0);
            this.distanceUpDown.Name = "distanceUpDown";
            resources.ApplyResources(this.distanceUpDown, "distanceUpDown");
            // 
            // realignImageButton
            // 
            resources.ApplyResources(realignImageButton, "realignImageButton");
            realignImageButton.Name = "realignImageButton";
            realignImageButton.Click += new System.EventHandler(this.RealignImage);
            // 
            // helpButton
            // 
            this.helpButton.AutoToolTip = false;
            this.helpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpButton.Image = global::ToothDesigner.Properties.Resources.Help;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Click += new System.EventHandler(this.DisplayHelp);
            // 
            // drawingEnableButton
            // 
            this.drawingEnableButton.CheckOnClick = true;
            this.drawingEnableButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.drawingEnableButton.Image = global::ToothDesigner.Properties.Resources.Edit;
            resources.ApplyResources(this.drawingEnableButton, "drawingEnableButton");
            this.drawingEnableButton.Name = "drawingEnableButton";
            this.drawingEnableButton.CheckedChanged += new System.EventHandler(this.ToggleDrawMode);
            // 
            // drawingOptionsButton
            // 
            drawingOptionsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            drawingOptionsButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            drawingRemoveLast,
            drawingRemoveAll,
            this.drawingSetColor,
            this.highVisibilityPoints,
            this.highVisibilityLines});
            drawingOptionsButton.Image = global::ToothDesigner.Properties.Resources.Options;
            resources.ApplyResources(drawingOptionsButton, "drawingOptionsButton");
            drawingOptionsButton.Name = "drawingOptionsButton";
            // 
            // drawingRemoveLast
            // 
            drawingRemoveLast.Image = global::ToothDesigner.Properties.Resources.Delete;
            drawingRemoveLast.Name = "drawingRemoveLast";
            resources.ApplyResources(drawingRemoveLast, "drawingRemoveLast");
            drawingRemoveLast.Click += new System.EventHandler(this.RemoveLastLine);
            // 
            // drawingRemoveAll
            // 
            drawingRemoveAll.Image = global::ToothDesigner.Properties.Resources.RemoveAll;
            drawingRemoveAll.Name = "drawingRemoveAll";
            resources.ApplyResources(drawingRemoveAll, "drawingRemoveAll");
            drawingRemoveAll.Click += new System.EventHandler(this.RemoveAllLines);
            // 
            // previewBox
            // 
            resources.ApplyResources(this.previewBox, "previewBox");
            this.previewBox.Name = "previewBox";
            this.previewBox.ZoomChanged += new System.EventHandler(this.OnZoomChanged);
            this.previewBox.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPreviewBoxPaint);
            this.previewBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnPreviewBoxMouseClick);
            this.previewBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnPreviewBoxMouseDown);
            this.previewBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnPreviewBoxMouseMove);
            this.previewBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnPreviewBoxMouseUp);
            // 
            // drawingColorBox
            // 
            this.drawingColorBox.AllowFullOpen = false;
            this.drawingColorBox.AnyColor = true;
            this.drawingColorBox.SolidColorOnly = true;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // DrawingPicturePreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.previewBox);
            this.Controls.Add(this.toolStrip);
            this.Name = "DrawingPicturePreview";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
