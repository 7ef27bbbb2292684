using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using CncView.Geometry;

namespace CncView.XyzDrawing
{
    /// <summary>
    /// Denotes the source of a drawing mark
    /// </summary>
    public enum DrawingMarkSource
    {
        /// <summary>
        /// The Description values are resource keys looked up in Properties.Resources, not display
        /// text; renaming a key without the resource breaks the lookup.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Description = "DrawingMarkSourceManual", ResourceType = typeof(Properties.Resources))]
        Manual,
        [System.ComponentModel.DataAnnotations.Display(Description = "DrawingMarkSourceTool", ResourceType = typeof(Properties.Resources))]
        Tool,
        [System.ComponentModel.DataAnnotations.Display(Description = "DrawingMarkSourcePointer", ResourceType = typeof(Properties.Resources))]
        Pointer,
        [System.ComponentModel.DataAnnotations.Display(Description = "DrawingMarkSourceWorkPiece", ResourceType = typeof(Properties.Resources))]
        WorkPiece,
        [System.ComponentModel.DataAnnotations.Display(Description = "DrawingMarkSourceUserCreated", ResourceType = typeof(Properties.Resources))]
        UserCreated,
    }

    /// <summary>
    /// Marks are addressed by list index in NotifyDataChanged and Remove, so an index is only valid
    /// until the list is next changed by Add, Remove, Clear or LoadList. Added, Changed and Removed
    /// report the affected item through DataItemChangedEventArgs. LoadList with append false
    /// replaces the current marks; with true they are added after the existing ones.
    /// </summary>
    public interface IMarksManager : IDataManager
    {
        /// <summary>
        /// Gets or sets if the name shall shown.
        /// </summary>
        bool IsNameVisible { get; set; }
        /// <summary>
        /// Gets or sets if the position shall shown.
        /// </summary>
        bool IsPositionVisible { get; set; }
        /// <summary>
        /// Gets or sets if the marks shows shown.
        /// </summary>
        bool IsVisible { get; set; }
        /// <summary>
        /// Gets list with all marks in document
        /// </summary>
        ReadOnlyCollection<DrawingMark> List { get; }

        /// <summary>
        /// Adds a new mark
        /// </summary>
        /// <param name="mark">New mark instance which shall added</param>
        void Add(DrawingMark mark);

        /// <summary>
        /// Adds a new mark at given 3D position
        /// </summary>
        /// <param name="position">Position</param>
        /// <param name="source">Source of the addition</param>
        void Add(Point3D position, DrawingMarkSource source);

        /// <summary>
        /// Occurres after add a mark
        /// </summary>
        event EventHandler<DataItemChangedEventArgs> Added;

        /// <summary>
        /// Removes all marks from document
        /// </summary>
        void Clear();

        /// <summary>
        /// Occurres after data changed.
        /// </summary>
        event EventHandler<DataItemChangedEventArgs> Changed;

        /// <summary>
		/// Loads given marks into document.
		/// </summary>
		/// <param name="marks">List with marks which shall inserted</param>
		/// <param name="append">Append or replcae marks</param>
		void LoadList(ICollection<DrawingMark> marks, bool append);

        /// <summary>
        /// Invoke to signal a data change.
        /// </summary>
        /// <param name="index">Index of mark which is changed</param>
        void NotifyDataChanged(int index);

        /// <summary>
        /// Removes a mark from document.
        /// </summary>
        /// <param name="index">Index of mark</param>
        void Remove(int index);

        /// <summary>
        /// Occurres after a mark is deleted.
        /// </summary>
        event EventHandler<DataItemChangedEventArgs> Removed;

    }
}
