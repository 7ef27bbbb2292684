using System.ComponentModel;
using System.Windows.Forms;

namespace CncView.XyzDrawing {
  partial class XyzDrawing {
    private IContainer components;

    /// <summary>
    /// Components own the tooltip and the context menu, so they are released here.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) 
        components.Dispose();
      
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XyzDrawing));
      this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.fitToPartsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.fitToMachineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.undoZoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.addMarkerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.addPictureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // contextMenuStrip
      // 
      this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fitToPartsMenuItem,
            this.fitToMachineMenuItem,
            this.undoZoomMenuItem,
            this.addMarkerMenuItem,
            this.addPictureMenuItem});
      this.contextMenuStrip.Name = "contextMenuStrip";
      resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
      // 
      // fitToPartsMenuItem
      // 
      this.fitToPartsMenuItem.Image = global::CncView.Properties.Resources.ZoomObjects;
      this.fitToPartsMenuItem.Name = "fitToPartsMenuItem";
      resources.ApplyResources(this.fitToPartsMenuItem, "fitToPartsMenuItem");
      this.fitToPartsMenuItem.Click += new System.EventHandler(this.FitToParts);
      // 
      // fitToMachineMenuItem
      // 
      this.fitToMachineMenuItem.Image = global::CncView.Properties.Resources.ZoomPage;
      this.fitToMachineMenuItem.Name = "fitToMachineMenuItem";
      resources.ApplyResources(this.fitToMachineMenuItem, "fitToMachineMenuItem");
      this.fitToMachineMenuItem.Click += new System.EventHandler(this.FitToMachine);
      // 
      // undoZoomMenuItem
      // 
      this.undoZoomMenuItem.Image = global::CncView.Properties.Resources.ZoomPrevious;
      this.undoZoomMenuItem.Name = "undoZoomMenuItem";
      resources.ApplyResources(this.undoZoomMenuItem, "undoZoomMenuItem");
      this.undoZoomMenuItem.Click += new System.EventHandler(this.UndoZoom);
      // 
      // addMarkerMenuItem
      // 
      this.addMarkerMenuItem.Name = "addMarkerMenuItem";
      resources.ApplyResources(this.addMarkerMenuItem, "addMarkerMenuItem");
      this.addMarkerMenuItem.Click += new System.EventHandler(this.AddMarkerHere);
      // 
      // addPictureMenuItem
      // 
      this.addPictureMenuItem.Name = "addPictureMenuItem";
      resources.ApplyResources(this.addPictureMenuItem, "addPictureMenuItem");
      this.addPictureMenuItem.Click += new System.EventHandler(this.AddPictureHere);
      // 
      // XyzDrawing
      // 
      this.contextMenuStrip.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    private ContextMenuStrip contextMenuStrip;
    private ToolStripMenuItem fitToPartsMenuItem;
    private ToolStripMenuItem fitToMachineMenuItem;
    private ToolStripMenuItem undoZoomMenuItem;
    private ToolStripMenuItem addMarkerMenuItem;
    private ToolStripMenuItem addPictureMenuItem;
  }
}
