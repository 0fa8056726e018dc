using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	#region enum ContextMenuOptions
	/// <summary>
	/// <para>
	/// Represents the context menu options.
	/// </para>
	/// </summary>
	[Flags]
	[Editor(typeof(CheckedListBoxFlagsEditor), typeof(UITypeEditor))]
	public enum ContextMenuOptions
	{
		/// <summary>Determines whether or not the Auto-Scale menu item is available on the context menu.</summary>
		ShowAutoscale		= 0x01,
		/// <summary>Determines whether or not the Zoom In menu item is available on the context menu.</summary>
		ShowZoom			= 0x02,
		/// <summary>Determines whether or not the Undo Zoom menu item is available on the context menu.</summary>
		ShowUndoZoom        = 0x04,
		/// <summary>Determines whether or not the Print menu item is available on the context menu.</summary>
		ShowPrint			= 0x08,
		/// <summary>Determines whether or not the Show View Marker menu item is available on the context menu.</summary>
		[Description("Determines whether or not the Show View Marker menu item is available on the context menu.")]
		ShowViewMarker		= 0x10,
		/// <summary>Determines whether or not the Copy menu item is available on the context menu.</summary>
		ShowCopy			= 0x20,
		/// <summary>Determines whether or not the Save As menu item is available on the context menu.</summary>
		ShowSave			= 0x40,
		/// <summary>Determines whether or not all of the available menu items are shown.  This is the default setting.</summary>
		ShowAll				= ShowAutoscale | ShowZoom | ShowUndoZoom | ShowPrint | ShowViewMarker | ShowCopy | ShowSave
	}
	#endregion
}
