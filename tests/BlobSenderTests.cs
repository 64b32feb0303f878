/*
 * Runs the "Send Blob" activity through Host against the local storage emulator, then reads the
 * container and blob back to check them.
 */
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using Example;
using Xunit;

public class BlobSenderTests
{
    const string Storage = "UseDevelopmentStorage=true";

    static void Send(string container, string text) =>
        Host.Run("Send Blob", text, new[] { "Connection String=" + Storage, "Container Name=" + container, "File Name=a.hl7" });

    [Fact]
    public void StoresTextInPublicContainerAndReplacesIt()
    {
        Send("Results", "MSH|first");
        Send("Results", "MSH|Müller");
        // The test expects the container name "Results" to end up as "results", and the second
        // send to replace the first text.
        var container = new BlobContainerClient(Storage, "results");
        Assert.Equal(PublicAccessType.Blob, container.GetAccessPolicy().Value.BlobPublicAccess);
        Assert.Equal("MSH|Müller", container.GetBlobClient("a.hl7").DownloadContent().Value.Content.ToString());
    }

    [Fact]
    public void ExistingContainerKeepsItsAccess()
    {
        var container = new BlobContainerClient(Storage, "private");
        container.CreateIfNotExists();
        Send("Private", "MSH|x");
        // A container that already existed must keep its private access after a send.
        Assert.Equal(PublicAccessType.None, container.GetAccessPolicy().Value.BlobPublicAccess);
    }
}
