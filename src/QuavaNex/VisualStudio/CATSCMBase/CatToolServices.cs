using System;

namespace QuavaNex.VisualStudio.CATSCMBase
{
    /// <summary>
    /// Services of the tool's environment. Only the static singleton from Instance exists, since
    /// the constructor is private.
    /// </summary>
    public class CatToolServices
    {
        #region "Public methods"

        /// <summary>
        /// Gets the value of an environment variable of the process
        /// </summary>
        /// <param name="name"></param>
        /// <returns>the value, or null when it is not set</returns>
        public string GetEnvValue(string name)
        {
            return Environment.GetEnvironmentVariable(name);
        }

        #endregion

        #region "Singleton"

        /// <summary>
        /// Created when the type is first initialised, so every caller shares this one instance.
        /// </summary>
        private static readonly CatToolServices m_instance = new CatToolServices();

        /// <summary>
        /// Singleton
        /// </summary>
        public static CatToolServices Instance { get { return (m_instance); } }

        /// <summary>
        /// Singleton member (non instanciable or non heritable)
        /// </summary>
        CatToolServices() { }

        #endregion
    }
}
