// Stands in for the network analyzer's COM server (007, GallaRel): its _INetworkAnalyzerEvents
// connection point, through which it calls its eight events on every advised sink.
namespace Stubs
{
    public class NetworkAnalyzer : EventSource<GallaRel._INetworkAnalyzerEvents>
    {
    }
}
