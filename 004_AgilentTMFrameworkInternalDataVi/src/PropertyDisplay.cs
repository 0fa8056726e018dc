using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	/// <summary>
	/// The form that the graph's Properties menu item opens: one tab with a property grid for
	/// each of the graticule, the plot area and the two axes.
	/// </summary>
	internal class PropertyDisplay : Form
	{
		internal PropertyGrid PropertyGridGraticule;
		internal PropertyGrid PropertyGridPlotArea;
		internal PropertyGrid PropertyGridXAxis;
		internal PropertyGrid PropertyGridYAxis;

		public PropertyDisplay()
		{
			TabControl tabs = InitializeForm(this);
			PropertyGridGraticule = AddGrid(tabs, "Graticule");
			PropertyGridPlotArea = AddGrid(tabs, "PlotArea");
			PropertyGridXAxis = AddGrid(tabs, "XAxis");
			PropertyGridYAxis = AddGrid(tabs, "YAxis");
		}

		/// <summary>
		/// Sizes and titles the form and fills it with an empty tab control.
		/// </summary>
		internal static TabControl InitializeForm(Form form)
		{
			form.Text = ResMgr.GetString("Properties");
			form.ClientSize = new Size(320, 440);
			form.StartPosition = FormStartPosition.CenterParent;
			TabControl tabs = new TabControl();
			tabs.Dock = DockStyle.Fill;
			form.Controls.Add(tabs);
			return tabs;
		}

		/// <summary>
		/// Adds a tab holding a property grid that fills it.
		/// </summary>
		internal static PropertyGrid AddGrid(TabControl tabs, string text)
		{
			TabPage page = new TabPage(text);
			PropertyGrid grid = new PropertyGrid();
			grid.Dock = DockStyle.Fill;
			page.Controls.Add(grid);
			tabs.TabPages.Add(page);
			return grid;
		}
	}

	/// <summary>
	/// The Properties form for a marker: the marker and the trace it sits on.
	/// </summary>
	internal class PropertyDisplayOnMarker : Form
	{
		internal PropertyGrid PropertyGridMarker;
		internal PropertyGrid PropertyGridParentTrace;

		public PropertyDisplayOnMarker()
		{
			TabControl tabs = PropertyDisplay.InitializeForm(this);
			PropertyGridMarker = PropertyDisplay.AddGrid(tabs, ResMgr.GetString("Marker"));
			PropertyGridParentTrace = PropertyDisplay.AddGrid(tabs, ResMgr.GetString("Parent Trace"));
		}
	}
}
