using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Agilent.TMFrameworkInternal.DataVisualization
{
	internal class CheckedListBoxFlagsEditor : UITypeEditor
	{
		private IWindowsFormsEditorService m_edSvc;
		private CheckedListBox m_checkedListBox;
		private Type m_enumType;
		private bool m_handleLostfocus;

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,
			IServiceProvider provider, object value)
		{
			if(context == null || context.Instance == null ||  provider == null)
			{
				return value;
			}

			m_edSvc = (IWindowsFormsEditorService)provider.
				GetService(typeof(IWindowsFormsEditorService));

			if(m_edSvc == null)
			{
				return value;
			}

			//OK suppose we are in a DropDown, first create our CheckedListbox
			m_checkedListBox = new CheckedListBox();
			m_handleLostfocus = false;

			//setting borderstyle to fixed single seems to create a better appearance
			m_checkedListBox.BorderStyle = BorderStyle.FixedSingle;
			m_checkedListBox.CheckOnClick = true;

			//use a mouse down event to determine if the mouse was outside our control
			//in other words the checkedListBox has lost focus.
			//we don't want to take LostFocus because that get's triggered anytime the
			//mouse moves outside the control.
			m_checkedListBox.MouseDown +=  new MouseEventHandler(OnMouseDown);
			m_checkedListBox.ItemCheck +=  new ItemCheckEventHandler(OnItemCheck);

			//bits in this value will determine which items are initially checked.
			int enumValue = (int)Convert.ChangeType(value, typeof(int));

			//we also need our list of enums
			m_enumType = context.PropertyDescriptor.PropertyType;

			//add the enum items to the checkBoxList
			//any that have corresponding bits in value will be checked
			foreach(string name in System.Enum.GetNames(m_enumType))
			{
				object enumItem = System.Enum.Parse(m_enumType, name);
				// An item is checked only when all of its bits are set, so a composite member is
				// checked only if every bit it covers is present.
				bool isChecked = (enumValue & (int)enumItem) == (int)enumItem;
				m_checkedListBox.Items.Add(name, isChecked);
			}

			// Blocks until the dropdown is closed, which happens through CloseDropDown in
			// ListLostFocus or when the service dismisses it.
			m_edSvc.DropDownControl(m_checkedListBox);

			//combine the checked items into the new value
			int newValue = 0;
			foreach(string name in m_checkedListBox.CheckedItems)
			{
				int itemVal = (int)System.Enum.Parse(m_enumType, name);
				newValue |= itemVal;
			}
			// A fresh list box is made on each edit, so the items and handlers of an earlier edit
			// do not carry over.
			return System.Enum.ToObject(context.PropertyDescriptor.PropertyType, newValue);
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		private void OnItemCheck(Object sender,ItemCheckEventArgs e)
		{
			//retrieve a string representation of the enum being enabled
			string item = (string)m_checkedListBox.Items[e.Index];

			//and also the integer value of the enum
			int itemVal = (int)System.Enum.Parse(m_enumType,item);

			//now get the other items that have already been checked
			for(int i = 0;i <= m_checkedListBox.Items.Count - 1;++i)
			{
				if(i != e.Index)
				{
					item = (string)m_checkedListBox.Items[i];
					int val = (int)System.Enum.Parse(m_enumType,item);
					// CurrentValue is the state before the change, so Unchecked means this item is
					// being checked; any other item sharing a bit with it is then cleared.
					if(e.CurrentValue == CheckState.Unchecked && (~itemVal & val) != val)
					{
						//if the user is enabling this item, uncheck the others that share bits with it
						m_checkedListBox.SetItemChecked(i,false);
					}
				}
			}
		}

		private void OnMouseDown(Object sender,MouseEventArgs e)
		{
			// Only the first valid click of an edit hooks LostFocus; EditValue clears the flag.
			if(m_handleLostfocus == false)
			{
				//in this event we'll check if the point clicked was in the CheckedListBox
				if(m_checkedListBox.ClientRectangle.Contains(e.X,e.Y))
				{
					//if it was it was a valid click, so setup to catch LostFocus next
					m_checkedListBox.LostFocus +=  new EventHandler(ListLostFocus);
					//doing this ensures that we only catch the first LostFocus after a valid click
					//have to do this because there is a timing issue:  The LostFocus event
					//will occur after the mouse down event, we just cant' detect lost focus here.
					//Also LostFocus gets fired again if the DropDown is closed directly after it is
					//opened (but of course no mouse down is generated)
					m_handleLostfocus = true;
				}
			}
		}

		private void ListLostFocus(Object sender,EventArgs e)
		{
			//here is when we finally detect that the editor has lost focus and
			//we need to close the dropdown and resume control to windows
			if(m_edSvc != null)
			{
				m_edSvc.CloseDropDown();
			}
		}
	}
}
