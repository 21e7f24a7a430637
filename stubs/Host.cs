// A plain stand-in for the host application: the real one is a COM program that these machines lack.
// It holds only what TalreVik and its Utils call: Application.Documents, Documents.Open and a
// Document's Application and FullName. The tests compile it; the program does not reference it.
using System.Collections.Generic;
using System.IO;

namespace HostStandIn
{
    public class Application
    {
        public Application()
        {
            Documents = new Documents(this);
        }

        public Documents Documents { get; }
    }

    public class Documents : List<Document>
    {
        private readonly Application _application;

        public Documents(Application application)
        {
            _application = application;
        }

        // Opens the file as a host would, so a missing one fails, and adds a Document for it.
        public Document Open(string fileName)
        {
            File.ReadAllBytes(fileName);
            var document = new Document { Application = _application, FullName = Path.GetFullPath(fileName) };
            Add(document);
            return document;
        }
    }

    public class Document
    {
        public Application Application { get; set; }

        public string FullName { get; set; }
    }
}
