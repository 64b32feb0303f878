/*
 * Finds the CustomActivity in AzureActivities whose DisplayName matches, then runs it with this
 * class as activity instance, so the given text becomes its message.
 */
using HL7Soup.Integrations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Example
{
    public class Host : IActivityInstance, IMessage
    {
        public IMessage Message => this;

        public string Text { get; set; }

        public static void Main(string[] args) => Run(args[0], Console.In.ReadToEnd(), args.Skip(1));

        public static void Run(string activityName, string text, IEnumerable<string> parameters)
        {
            Type type = Assembly.Load("AzureActivities").GetTypes()
                .First(t => typeof(CustomActivity).IsAssignableFrom(t) && t.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName == activityName);
            var activity = (CustomActivity)Activator.CreateInstance(type);
            // Parameters split at the first '=', so "Connection String=UseDevelopmentStorage=true"
            // keeps its second '=' in the value; a repeated key throws.
            activity.Process(null, new Host { Text = text }, parameters.Select(p => p.Split('=', 2)).ToDictionary(p => p[0], p => p[1]));
        }
    }
}
