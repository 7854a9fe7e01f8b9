// Stand-in for the bundling library (System.Web.Optimization), which NuGet does not serve here.
// It holds only what Global.asax.cs calls. The site ships no scripts or styles, so there is
// nothing to bundle and RegisterTemplateBundles registers nothing.

namespace System.Web.Optimization
{
    /// <summary>
    /// The application's bundles.
    /// </summary>
    public static class BundleTable
    {
        private static readonly BundleCollection _bundles = new BundleCollection();

        public static BundleCollection Bundles
        {
            get { return _bundles; }
        }
    }

    /// <summary>
    /// The bundles registered for the application.
    /// </summary>
    public class BundleCollection
    {
        /// <summary>
        /// Registers the template's script and style bundles; with none shipped, there are none.
        /// </summary>
        public void RegisterTemplateBundles()
        {
        }
    }
}
