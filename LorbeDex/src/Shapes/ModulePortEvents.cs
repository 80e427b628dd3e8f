namespace LorbeDex.Shapes
{
    /// <summary>
    /// Raised after a port was linked to or unlinked from another port.
    /// </summary>
    public delegate void ConnectionPortEventHandler(ModulePort sender, ModulePort port, ModulePort.ConnectionType this_endpoint);

    /// <summary>
    /// Raised before a port is linked to or unlinked from another port; setting cancel stops it.
    /// </summary>
    public delegate void CancellableConnectionPortEventHandler(ModulePort sender, ModulePort port, ModulePort.ConnectionType this_endpoint, ref bool cancel);

    /// <summary>
    /// The module that owns a port (ModulePort.Owner).
    /// </summary>
    public interface IModule
    {
    }
}
