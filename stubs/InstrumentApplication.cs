// Stands in for the instrument application's COM server (006, MimeRex.ApplicationClass): its
// _IApplicationEvents connection point, through which it calls Quit and MeasureCompleted on every
// advised sink.
namespace Stubs
{
    public class InstrumentApplication : EventSource<MimeRex._IApplicationEvents>
    {
    }
}
