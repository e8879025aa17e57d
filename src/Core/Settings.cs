/*
 * Holds the application's settings as properties of a strongly typed settings definition: transfer
 * credentials, server and VPN addresses, a VPN-mode override, an executable path, and a machinery
 * list whose default names double as keys for each machine's remote path.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TylorsTech.SimpleJsonSettings;

namespace Gatekeeper.Core;

public class Settings : StronglyTypedSettingsDefinition
{
    public string? FileTransferUsername { get; set; }
    public string? FileTransferPassword { get; set; }

    [DefaultValue("192.168.1.195")]
    public string? GatekeeperServerHostname { get; set; }
    
    [DefaultValue("10.8.0.1")]
    public string? GatekeeperVpnIp { get; set; }

    [DefaultValue(false)]
    public bool ForceVpnMode { get; set; }

    public List<string> Machinery { get; set; } = ["Framing Station", "Saw"];

    public Dictionary<string, string> MachineryFilePaths { get; set; } = new()
    {
        {"Framing Station", "/mnt/machine/framing"},
        {"Saw", "/mnt/machine/saw"}
    };
    
    public string? VirtualHereExePath { get; set; }
}
