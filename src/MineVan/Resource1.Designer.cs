using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace MineVan
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resource1
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resource1()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals((object) MineVan.Resource1.resourceMan, (object) null))
                    MineVan.Resource1.resourceMan =
                        new ResourceManager("MineVan.Resource1", typeof(Resource1).Assembly);
                return MineVan.Resource1.resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return MineVan.Resource1.resourceCulture; }
            set { MineVan.Resource1.resourceCulture = value; }
        }
    }
}
