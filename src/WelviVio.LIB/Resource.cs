using System.Drawing;

namespace WelviVio.LIB
{
    /// <summary>
    /// 产品资源。
    /// </summary>
    public static class Resource
    {
        /// <summary>The product icon for the forms; there is none here, so the forms keep the default icon.</summary>
        public static Icon WelviVioIcon
        {
            get { return null; }
        }
    }
}
