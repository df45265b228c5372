// Stand-in for the native toolkit's event record that EventCallbackFunction points at; no field of
// it is read here.
namespace dlCsharpShell
{
    internal struct __DL_EVENT
    {
    }
}
