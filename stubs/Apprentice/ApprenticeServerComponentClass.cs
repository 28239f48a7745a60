// Stands in for the host CAD application's apprentice server (COM class C343ED84-A129-11D3-B799-0060B0F159EF): the active
// design project, whose design data folder is "Design Data" in the user's documents, and a help system that shows the
// topic registered for a help file and context.
using System;
using System.Collections.Generic;
using System.IO;

namespace InventorApprentice
{
    public class ApprenticeServerComponentClass : ApprenticeServerComponent, DesignProjectManager, DesignProject, HelpManager
    {
        private readonly Dictionary<string, string> helpTopics = new Dictionary<string, string>();

        public ApprenticeServerComponentClass()
        {
            DesignDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Design Data") + Path.DirectorySeparatorChar;
        }

        public DesignProjectManager DesignProjectManager
        {
            get { return this; }
        }

        public HelpManager HelpManager
        {
            get { return this; }
        }

        public DesignProject ActiveDesignProject
        {
            get { return this; }
        }

        public string DesignDataPath { get; set; }

        public void RegisterHelpContext(string FileName, int Context, string ContextString)
        {
            helpTopics[FileName + "#" + Context] = ContextString;
        }

        public void DisplayHelpContext(string FileName, int Context)
        {
            string topic;
            if (!helpTopics.TryGetValue(FileName + "#" + Context, out topic))
            {
                throw new ArgumentException("No help topic is registered for " + FileName + " context " + Context);
            }
            Console.WriteLine("Help: " + FileName + " / " + topic);
        }
    }
}
