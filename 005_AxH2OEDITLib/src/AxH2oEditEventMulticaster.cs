/*
 * Receives the control's events through the H2OEDITLib._DH2oEdit interface and forwards each one
 * to the parent AxH2oEdit, wrapping the arguments in an event object and copying handler-set
 * values back to the caller.
 */
#pragma warning disable 1591

namespace AxH2OEDITLib {
    
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxH2oEditEventMulticaster : H2OEDITLib._DH2oEdit {
        
        private AxH2oEdit parent;
        
        public AxH2oEditEventMulticaster(AxH2oEdit parent) {
            this.parent = parent;
        }
        
        public virtual void Change(ref double x, int src) {
            _DH2oEdit_ChangeEvent e = new _DH2oEdit_ChangeEvent(x, src);
            this.parent.RaiseOnChange(this.parent, e);
            // Copies e.x back so a handler's change to the value reaches the caller through the
            // ref parameter.
            x = e.x;
        }
        
        public virtual void OnRawChange(double currVal, int inputSrc, int ticks, int tickRate, double kbdVal, out double finalVal) {
            _DH2oEdit_OnRawChangeEvent e = new _DH2oEdit_OnRawChangeEvent(currVal, inputSrc, ticks, tickRate, kbdVal);
            this.parent.RaiseOnOnRawChange(this.parent, e);
            // finalVal is taken only from the event object, so it holds whatever the handlers left
            // there.
            finalVal = e.finalVal;
        }
    }
}
