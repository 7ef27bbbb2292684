/*
 * On/off flags that Workspace.Update reads when building drawn parts.
 */
namespace ToothDesigner {
	class Visibility {
		public bool Cycles { get; set; }

		public bool Positions { get; set; }

		public bool Tool { get; set; }

		public bool Tooth { get; set; }

		public bool Vectors { get; set; }


	}
}
