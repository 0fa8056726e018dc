/*
 * Bridges .NET event subscriptions to a COM connection point on the wrapped object. Each added
 * Quit or MeasureCompleted handler gets its own sink helper, advised on the connection point,
 * whose cookie the matching remove uses to unadvise it. The connection point is looked up on the
 * first add and released when the last sink is removed, so the next add looks it up again. All
 * adds and removes lock on the instance, and both events share the helper list and connection
 * point.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace MimeRex
{
internal sealed partial class _IApplicationEvents_EventProvider : _IApplicationEvents_Event, IDisposable
{
	/// <summary>
	/// Set by the constructor from the runtime callable wrapper; if the object does not implement
	/// this interface, the cast throws InvalidCastException.
	/// </summary>
	private IConnectionPointContainer m_ConnectionPointContainer;

	/// <summary>
	/// One sink helper per advised handler; null until the first add and again after the last
	/// remove.
	/// </summary>
	private ArrayList m_aEventSinkHelpers;

	private IConnectionPoint m_ConnectionPoint;

	/// <summary>
	/// Runs under the lock only when no connection point is held; asks the container for the
	/// connection point of the interface with the GUID below and starts an empty helper list.
	/// </summary>
	private void Init()
	{
		IConnectionPoint connectionPoint = null;
		Guid iid_IApplicationEvents = new Guid(new byte[] { 54, 231, 255, 152, 241, 188, 217, 69, 164, 221, 87, 217, 217, 21, 112, 214 });
		this.m_ConnectionPointContainer.FindConnectionPoint(ref iid_IApplicationEvents, out connectionPoint);
		this.m_ConnectionPoint = connectionPoint;
		this.m_aEventSinkHelpers = new ArrayList();
	}

	public void add_Quit(_IApplicationEvents_QuitEventHandler value)
	{
		Monitor.Enter(this);
		try
		{
			if (this.m_ConnectionPoint == null)
			{
				this.Init();
			}
			_IApplicationEvents_SinkHelper sinkHelper = new _IApplicationEvents_SinkHelper();
			int cookie = 0;
			// Advise runs before the helper is listed, so a failed Advise leaves the list
			// unchanged.
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_QuitDelegate += value;
			this.m_aEventSinkHelpers.Add(sinkHelper);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	public void remove_Quit(_IApplicationEvents_QuitEventHandler value)
	{
		Monitor.Enter(this);
		try
		{
			if (this.m_aEventSinkHelpers != null)
			{
				// Count is read before removal; a value of 1 means the list held only this sink,
				// so the connection point is released below.
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						_IApplicationEvents_SinkHelper sinkHelper = (_IApplicationEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						// Only the first helper whose delegate equals the handler is removed, so a
						// handler added twice needs two removes.
						if (sinkHelper.m_QuitDelegate != null && sinkHelper.m_QuitDelegate.Equals(value))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	public void add_MeasureCompleted(_IApplicationEvents_MeasureCompletedEventHandler value)
	{
		Monitor.Enter(this);
		try
		{
			if (this.m_ConnectionPoint == null)
			{
				this.Init();
			}
			_IApplicationEvents_SinkHelper sinkHelper = new _IApplicationEvents_SinkHelper();
			int cookie = 0;
			this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
			sinkHelper.m_dwCookie = cookie;
			sinkHelper.m_MeasureCompletedDelegate += value;
			this.m_aEventSinkHelpers.Add(sinkHelper);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	public void remove_MeasureCompleted(_IApplicationEvents_MeasureCompletedEventHandler value)
	{
		Monitor.Enter(this);
		try
		{
			if (this.m_aEventSinkHelpers != null)
			{
				int count = this.m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						_IApplicationEvents_SinkHelper sinkHelper = (_IApplicationEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						if (sinkHelper.m_MeasureCompletedDelegate != null && sinkHelper.m_MeasureCompletedDelegate.Equals(value))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							break;
						}
						index++;
						if (index >= count)
						{
							break;
						}
					}
				}
			}
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Stores the container only; the connection point is not looked up until a handler is added.
	/// </summary>
	public _IApplicationEvents_EventProvider(object RCWObject)
	{
		this.m_ConnectionPointContainer = (IConnectionPointContainer)RCWObject;
	}

	public void Dispose()
	{
		typeof(_IApplicationEvents_EventProvider).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(this, null);
		// Suppressing finalization after the explicit call keeps the finalizer from running a
		// second time.
		GC.SuppressFinalize(this);
	}
}
}
