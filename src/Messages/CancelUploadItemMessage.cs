/*
 * Message carrying the upload item whose upload should be cancelled.
 */
using Gatekeeper.Models;

namespace Gatekeeper.Messages;

public class CancelUploadItemMessage
{
    public CancelUploadItemMessage(UploadItem item)
    {
        Item = item;
    }

    public UploadItem Item { get; set; }
}
