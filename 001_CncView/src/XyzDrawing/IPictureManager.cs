using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

using CncView.Geometry;

namespace CncView.XyzDrawing
{
    /// <summary>
    /// Pictures, like marks, are addressed by list index, so indices shift after Remove or a
    /// replacing LoadList. The Add overloads take an image, a file or a capture, and each returns
    /// the inserted DrawingPicture so the caller can change it afterwards. Transparency applies to
    /// all pictures at once, and IsVisible hides or shows them together. LoadList with append false
    /// replaces all pictures in the document.
    /// </summary>
    public interface IPictureManager : IDataManager
    {
        /// <summary>
        /// Gets or sets if pictures are visible.
        /// </summary>
        bool IsVisible { get; set; }
        /// <summary>
        /// Gets list with all part in document.
        /// </summary>
        ReadOnlyCollection<DrawingPicture> List { get; }
        /// <summary>
        /// Gets or sets transparency of pictures.
        /// </summary>
        int Transparency { get; set; }

        /// <summary>
        /// Adds a image.
        /// </summary>
        /// <param name="image">Image object</param>
        /// <param name="text">Description of image</param>
        /// <param name="pos">Position in XY plane</param>
        /// <returns>Instance of inserted DrawingPicture</returns>
        DrawingPicture Add(Image image, string text, Point3D pos);
        /// <summary>
        /// Adds a image.
        /// </summary>
        /// <param name="file">File with image data</param>
        /// <param name="text">Description of image</param>
        /// <param name="pos">Position in XY plane</param>
        /// <returns>Instance of inserted DrawingPicture</returns>
        DrawingPicture Add(string file, string text, Point3D pos);
        /// <summary>
        /// Occurres after a image is added.
        /// </summary>
        event EventHandler<DataItemChangedEventArgs> Added;
        /// <summary>
        /// Adds a captured image.
        /// </summary>
        /// <param name="image">Captured image</param>
        /// <param name="text">Description of image</param>
        /// <param name="pos">Position in XY plane</param>
        /// <returns>Instance of inserted DrawingPicture</returns>
        DrawingPicture Add(CaptureImage image, string text, Point3D pos);
        /// <summary>
        /// Deletes all images in document.
        /// </summary>
        void Clear();

        /// <summary>
        /// Ocurres if a image changed.
        /// </summary>
        event EventHandler<DataItemChangedEventArgs> Changed;
        /// <summary>
		/// Loads given images into document.
		/// </summary>
		/// <param name="pictures">List with pictures</param>
		/// <param name="append">Append or replace items in document list</param>
		void LoadList(ICollection<DrawingPicture> pictures, bool append);

        /// <summary>
        /// Invoke to signal a data change.
        /// </summary>
        /// <param name="index">Index of picture which is changed</param>
        void NotifyDataChanged(int index);

        /// <summary>
        /// Removes a image.
        /// </summary>
        /// <param name="index">Index of image</param>
        void Remove(int index);

        /// <summary>
        /// Occurres after a image is deleted.
        /// </summary>
        event EventHandler<DataItemChangedEventArgs> Removed;
    }
}
