using System.IO;

namespace WelviVio.LIB
{
    /// <summary>
    /// 产品数据目录: the add-in's data folders, beside DuctConnectOperation.dll.
    /// </summary>
    public static class Product
    {
        private static string Folder
        {
            get { return Path.GetDirectoryName(typeof(Product).Assembly.Location); }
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
