/*
 * Owns one native dsp_struct block on the unmanaged heap and exposes its fields as properties, so
 * managed code can fill the block before internal callers pass the raw pointer to native routines
 * through GetDspPtr. Each property reads or writes the block directly, so the values are held only
 * in unmanaged memory. Dispose or the finalizer frees the block and nulls the pointer, after which
 * GetDspPtr throws.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.TMFrameworkInternal.DataAnalysis
{
    public unsafe class DspInput: IDisposable
    {
        /// <summary>
        /// Set to null once the block is freed; GetDspPtr checks this to detect disposal.
        /// </summary>
        private unsafe dsp_struct* m_dspInput;
        public DspInput()
        {
            // AllocHGlobal does not zero the block, so every field is set below before native code
            // can read it.
            m_dspInput = (dsp_struct*)Marshal.AllocHGlobal(sizeof(dsp_struct)).ToPointer();
            m_dspInput->alloc = 0;
            m_dspInput->len = 0;
            m_dspInput->data = null;
            m_dspInput->points = 0;
            m_dspInput->complex = 0;
            m_dspInput->extra = null;
        }
        /// <summary>
        /// Both branches free the same block and null the pointer; the flag only decides whether
        /// that runs inline or through UnmanagedResouceDispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Marshal.FreeHGlobal(new IntPtr(m_dspInput));
                m_dspInput = null;
            }
            else
            {
                UnmanagedResouceDispose();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // The block is already freed, so the finalizer must not run and free it again.
            GC.SuppressFinalize(this);
        }
        protected void UnmanagedResouceDispose()
        {
            Marshal.FreeHGlobal(new IntPtr(m_dspInput));
            m_dspInput = null;
        }
        /// <summary>
        /// Delta is kept in the struct's len field.
        /// </summary>
        public double Delta
        {
            get
            {
                return (*m_dspInput).len;
            }
            set
            {
                (*m_dspInput).len = value;
            }
        }
        /// <summary>
        /// Only the pointer is stored; this class neither allocates nor frees the array it points
        /// to.
        /// </summary>
        public double* Data
        {
            get
            {
                return (*m_dspInput).data;
            }
            set
            {
                (*m_dspInput).data = value;
            }
        }
        public int Alloc
        {
            get
            {
                return (*m_dspInput).alloc;
            }
            set
            {
                (*m_dspInput).alloc = value;
            }
        }
        public int Points
        {
            get
            {
                return (*m_dspInput).points;
            }
            set
            {
                (*m_dspInput).points = value;
            }
        }
        public int Complex
        {
            get
            {
                return (*m_dspInput).complex;
            }
            set
            {
                (*m_dspInput).complex = value;
            }
        }
        public void* Extra
        {
            get
            {
                return (*m_dspInput).extra;
            }
            set
            {
                (*m_dspInput).extra = value;
            }
        }
        /// <summary>
        /// The returned pointer stays valid only until this object is disposed.
        /// </summary>
        internal dsp_struct* GetDspPtr()
        {
            if (m_dspInput == null)
            {
                throw new System.ObjectDisposedException(this.GetType().Name);
            }
            else
            {
                return m_dspInput;
            }
        }
        ~DspInput()
        {
            Dispose(false);
        }
    }
}
