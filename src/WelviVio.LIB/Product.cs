using System;
using System.IO;

namespace WelviVio.LIB
{
    /// <summary>
    /// 产品数据目录: the add-in's data folders, beside DuctConnectOperation.dll.
    /// </summary>
    public static class Product
    {
        /// <summary>
        /// The DLL's own folder: its code base, as a loader that shadow-copies the DLL (a test runner)
        /// leaves the data behind.
        /// </summary>
        private static string Folder
        {
            get { return Path.GetDirectoryName(new Uri(typeof(Product).Assembly.CodeBase).LocalPath); }
        }

        /// <summary>The family library: &lt;dll folder&gt;/Families.</summary>
        public static string FamilyLocation
        {
            get { return Path.Combine(Folder, "Families"); }
        }

        /// <summary>The dialogs' pictures: &lt;dll folder&gt;/Images.</summary>
        public static string FamilyImageLocation
        {
            get { return Path.Combine(Folder, "Images"); }
        }
    }
}
