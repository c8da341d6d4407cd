/*
 * Holds the installer's choices (install folder, IIS site, SQL Server, Elasticsearch and admin
 * account) in one shared object and builds a SQL Server connection string from them. Only
 * InstallLocation, SqlIntegratedAuthentication and AdminPassword raise PropertyChanged when set.
 * The other properties are plain auto-properties that notify no listener.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Data.Common;

namespace EldeMex
{
    public class InstallContext : INotifyPropertyChanged
    {
        public string HeaderVersion { get { return "Commerce " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3); } }


        private string installLocation;
        public string InstallLocation
        {
            get { return installLocation; }
            // Raises the event on every assignment, even when the value is unchanged.
            set { installLocation = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(InstallLocation))); }
        }
        public string ElasticSearchInstallationLocation { get; set; } = @"C:\Program Files\elasticsearch";
        public string ElasticSearchUrl { get; set; } = "http://localhost:9201";

        public InstallContext()
        {
            // Uses the same three-part version as HeaderVersion, so the default folder matches the
            // header, e.g. "...JalnotecCommerce-1.2.3".
            InstallLocation = @"C:\Projects\JalnotecCommerce-" + Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }

        public string IisSiteName { get; set; }
        public string IisSiteUrl { get; set; }
        public bool SkippedIis { get; set; }

        public string SqlServerName { get; set; }
        /// <summary>
        /// Null means no choice has been made yet.
        /// </summary>
        private bool? sqlIntegratedAuthentication;
        public bool? SqlIntegratedAuthentication {
            get { return sqlIntegratedAuthentication; }
            set { sqlIntegratedAuthentication = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SqlIntegratedAuthentication))); }
        }
        public string SqlUserName { get; set; }
        public string SqlPassword { get; set; }
        public string SqlDatabaseName { get; set; }
        public bool SkippedSql { get; set; }
        public bool IncludeSampleData { get; set; }

        public bool SkippedElasticSearch { get; set; }
        public string JdkPath { get; set; }
        public string ElasticSearchVersion { get; set; }

        public string AdminUser { get; set; }
        private string adminPassword;
        public string AdminPassword
        {
            get { return adminPassword; }
            set { adminPassword = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AdminPassword))); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the calling member's name, so a setter can call this without
        /// arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string BuildConnectionString()
        {
            // Only true selects integrated security. Null and false both fall to the builder,
            // which quotes values that contain separators such as ';'.
            string dbCredentials = SqlIntegratedAuthentication == true ? "Integrated Security=true" : new DbConnectionStringBuilder { { "User Id", SqlUserName }, { "Password", SqlPassword } }.ConnectionString;
            // With integrated security on server "." this yields "Server=.;Integrated
            // Security=true;".
            return $"Server={SqlServerName};{dbCredentials};";
        }
    }
}
