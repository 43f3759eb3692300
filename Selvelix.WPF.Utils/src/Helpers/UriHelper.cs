namespace Selvelix.WPF.Utils.Helpers
{
    using System;
    using System.Linq;

    using PackUri = System.Uri;

    /// <summary>
    /// Provides helper methods for contructing URIs.
    /// </summary>
    public static class UriHelper
    {
        /// <summary>
        /// Creates the specified resource URI in context of calling assembly.
        /// </summary>
        /// <typeparam name="TAssemblyType">The type contained in assembly, which is owner of resource.</typeparam>
        /// <param name="resourceName">Name of the resource, for example MyJpegImage.jpg.</param>
        /// <returns>The resource URI.</returns>
        public static PackUri Create<TAssemblyType>(string resourceName, params string[] subFolders)
        {
            string dir = "/";
            string assemblyName = typeof(TAssemblyType).Assembly.GetName().Name;
            string folderPath = dir;
            if (subFolders.Any())
            {
                folderPath += string.Join(dir, subFolders) + dir;
            }

            return new PackUri($"pack://application:,,,/{assemblyName};component{folderPath}{resourceName}");
        }

        /// <summary>
        /// Creates the local assembly resource file URI.
        /// </summary>
        /// <param name="resourcePath">The resource path.</param>
        /// <returns>The resource URI.</returns>
        public static Uri CreateLocalAssemblyResourceFileUri(string resourcePath)
        {
            return new Uri("pack://application:,,," + resourcePath, UriKind.Absolute);
        }
    }
}
