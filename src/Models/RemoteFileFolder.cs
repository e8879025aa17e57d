/*
 * Model for a remote file or directory entry: its path, name and directory flag are fixed at
 * construction, and its archive and delete commands are assigned afterwards.
 */
using System.Windows.Input;
using TylorsTech.HandyClasses.Base;

namespace Gatekeeper.Models;

public class RemoteFileFolder : BaseModel
{
    public bool IsDirectory { get; }
    public string RemotePath { get; }

    public string Name { get; }

    public ICommand ArchiveCommand { get; set; }

    public ICommand DeleteCommand { get; set; }

    public RemoteFileFolder(string remotePath, string name, bool isDirectory)
    {
        RemotePath = remotePath;
        Name = name;
        IsDirectory = isDirectory;
    }
}
