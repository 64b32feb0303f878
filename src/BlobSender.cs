using Azure.Core;
using Azure.Storage;
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using HL7Soup.Integrations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace AzureActivities
{
    /// <summary>
    /// The parameter names declared here must match the dictionary keys read in Process.
    /// </summary>
    [DisplayName("Send Blob"), Parameter("Connection String", "Connection String to your Azure Blob Storage account.", true), Parameter("Container Name", "Name of your Azure Blob Container to upload the file to.", true), Parameter("File Name", "Name to give your file in Blob Storage.", true), InMessage(""), OutMessage("Code Executed Successfully", TypeOfMessages.CodeExecution)]
    class BlobSender : CustomActivity
    {
        public override void Process(IWorkflowInstance workflowInstance, IActivityInstance activityInstance, Dictionary<string, string> parameters)
        {
            string connectionString = parameters["Connection String"];

            // Azure container names must be lowercase, so mixed-case input still resolves to a
            // valid name.
            string containerName = parameters["Container Name"].ToLower();

            string fileName = parameters["File Name"];

            string filecontents = activityInstance.Message.Text;
            // An empty message uploads a zero-byte blob.
            MemoryStream strm = new MemoryStream(Encoding.UTF8.GetBytes(filecontents));

            // Create client for the container.
            BlobContainerClient containerClient = new BlobContainerClient(connectionString, containerName);

            // Keep the response so we can check if we should set permissions.
            var response = containerClient.CreateIfNotExists();

            // CreateIfNotExists gives a null response when the container already existed, so the
            // access policy is only set on newly created containers.
            if (response != null)
            {
                // Returns the HTTP status code from the response.
                var httpStatus = response.GetRawResponse().Status;

                // It returns 201 if it had to create the container. So set permissions.
                if (httpStatus == 201)
                    // This gives the blobs in the container Public Access. With Public Access, you can download the blobs without requiring the connectionstring.
                    // But you still can't delete them without the connectionstring. So, security pros and cons.
                    // Note that this has to target the Container.
                    containerClient.SetAccessPolicy(PublicAccessType.Blob);
            }

            // Get BlobClient from the containerClient.
            BlobClient client = containerClient.GetBlobClient(fileName);
            // Upload without overwrite fails when the blob already exists, so it is deleted first.
            // Snapshots are included because a blob that has snapshots cannot be deleted without
            // them.
            client.DeleteIfExists(DeleteSnapshotsOption.IncludeSnapshots); // We delete it if exists, if it doesn't exist then we don't care, we just want the file to exist.

            // Upload the file using the Memory Stream we made from the file.
            client.Upload(strm);
        }
    }
}
