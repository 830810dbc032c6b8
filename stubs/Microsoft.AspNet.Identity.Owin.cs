// Stand-in for Microsoft.AspNet.Identity.Owin, which no registry here serves; nothing in it is called.
namespace Microsoft.AspNet.Identity.Owin { }
