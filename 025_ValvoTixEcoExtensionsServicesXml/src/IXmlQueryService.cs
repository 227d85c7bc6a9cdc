/*
 * Contract for running an XML query into a response string and for mapping element names to node
 * processors.
 */
using ValvoTix.EcoExtensions.Services.XmlQueryService;

namespace ValvoTix.EcoExtensions.Services.XmlQueryService
{
  public interface IXmlQueryService
  {
    string Execute(string queryString);
    void RegisterNodeProcessor(string nodeName, XmlNodeProcessor nodeProcessor);
    XmlNodeProcessor GetNodeProcessor(string nodeName);
  }
}
