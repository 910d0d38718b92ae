using System.ComponentModel.Composition.Hosting;

namespace Zalvodor.Framework
{
    /// <summary>
    /// The application's MEF container over the parts exported by this assembly.
    /// </summary>
    public static class Container
    {
        private static CompositionContainer _container;

        /// <summary>
        /// Must run once at start-up, before the first Get.
        /// </summary>
        public static void InitializeWithMef()
        {
            _container = new CompositionContainer(new AssemblyCatalog(typeof(Container).Assembly));
        }

        /// <summary>
        /// The exported value for the contract T; a shared part is built on the first call.
        /// </summary>
        public static T Get<T>()
        {
            return _container.GetExportedValue<T>();
        }
    }
}
