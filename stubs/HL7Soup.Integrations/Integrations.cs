// Stand-in for the host program's SDK: only what BlobSender uses.
using System;
using System.Collections.Generic;

namespace HL7Soup.Integrations
{
    public abstract class CustomActivity
    {
        public abstract void Process(IWorkflowInstance workflowInstance, IActivityInstance activityInstance, Dictionary<string, string> parameters);
    }

    public interface IWorkflowInstance
    {
    }

    public interface IActivityInstance
    {
        IMessage Message { get; }
    }

    public interface IMessage
    {
        string Text { get; }
    }

    public enum TypeOfMessages
    {
        CodeExecution
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ParameterAttribute : Attribute
    {
        public ParameterAttribute(string name, string description, bool required)
        {
        }
    }

    public class InMessageAttribute : Attribute
    {
        public InMessageAttribute(string name)
        {
        }
    }

    public class OutMessageAttribute : Attribute
    {
        public OutMessageAttribute(string name, TypeOfMessages type)
        {
        }
    }
}
