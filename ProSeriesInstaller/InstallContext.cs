using System;
using System.Collections.Generic;
using UpdateInstaller;

using UpdateInstaller.Utilities;

namespace ProSeriesInstaller
{
    /// <summary>
    /// This class contains any data that is to be shared between installer wizard pages.
    /// </summary>
    public class InstallContext
    {
        public string WorkstationName { get; set; }  // workstation or terminal server name
        public string TargetDir { get; set; }        // target of main path
        public string FormsTargetDir
        {
            get
            {
                if (string.IsNullOrEmpty(_FormsTargetDir))
                {
                    // Plain concatenation, so TargetDir must end in a backslash: "C:\ProSeries\"
                    // gives "C:\ProSeries\Forms". A null or empty stored value is recomputed on
                    // every get.
                    _FormsTargetDir = TargetDir + "Forms";
                }
                return _FormsTargetDir;
            }
            set
            {
                _FormsTargetDir = value;
            }
        }
        public string NetworkTargetDir { get; set; } // according to installer.ini
        public string UpdatesDir { get; set; }       // targetDir + updates\ + productname/productname
        public bool NetworkInstall { get; set; }     // Install or Update but not an AdminInstall 
        public bool AdminInstall { get; set; }       // -AI tells the installer to only setup the admin files for a network deployment
        public bool MockInstall { get; set; }        // Install but none of the files will be copied down to a client.
        public string ProductName { get; set; }      // ProSeries Professional / ProSeries Basic./ Fixed Asset Manager Professional
        public string ProductContext { get; set; }   // eval/purchased currently this is the only time the quickstartguides get installed
                                                     // completely based on startup parm sent from the install ini URL from purchased
                                                     // versions of proseries will lack this parameter 
        public string Title { get; set; }            // The window title
        public bool Reboot { get; set; }             // should we force a reboot after completion 
        public bool AdditionalProductsToInstall { get; set; }
        public string INIFile { get; set; }          // typically product_updates.ini
        public string Repository { get; set; }       // Ex:  http://localhost:63080/ProSeriesCloud/.REPO/

        /// <summary>
        /// Returns "" unless TaxYearShort is exactly two characters.
        /// </summary>
        public string TaxYearMini
        {
            get
            {
                // '22' -> '2'
                if (!string.IsNullOrEmpty(TaxYearShort) && TaxYearShort.Length == 2)
                {
                    return TaxYearShort[1].ToString();
                }
                return "";
            }
        }
        public string TaxYearShort { get; set; }    // Ex: '22'
        public string TaxYearShortPrior { get; set; }    // Ex: '21'
        public string TaxYearLong { get; set; }     // Ex: '2022'
        public string TaxYearLongNext { get; set; } // Ex: '2023'
        public string DeskTopFolder { get; set; }      // Set after reading XML. Set to TargetDir or to XML value as appropriate
        public string OriginalTarget { get; set; }     // Target sent in on command line
        public string EvalGUID { get; set; }           // internal use only. non dependent GUID for PROSERIES2022EVAL
        public bool TDInstall { get; set; }          // installapplet -td and/or ws=1 might be the only way to set this for debugging
        public List<string> TDInv = new List<string>(); // list of guids to be copied as td.invs
        public List<string> Tracking = new List<string>();  // list of files not to be deleted
        public bool SelectionsRead { get; set; }       // when we return from ini/xml this is set to true.. controls if the .back event does nothing
        public bool Cancelled { get; set; }      // when cancel button pressed - going forward - just skip it. not hide but skip it.
        /// <summary>
        /// Fam, Basic, Eval, WorkstationInstall and Debug throw if ProductName, ProductContext or
        /// Title is null. ProductName matching is case-sensitive, while ProductContext and Title
        /// are lowercased first.
        /// </summary>
        public bool Fam
        {
            get { return ProductName.Contains("Fixed Asset Manager"); }
        }
        public bool Basic
        {
            get { return ProductName.Contains("Basic"); }
        }
        public bool Eval
        {
            get { return ProductContext.ToLower().Contains("eval"); }
        }
        public bool WorkstationInstall
        {
            get { return Title.ToLower().Contains("workstation"); }
        }
        public bool Installed
        {
            // The install path is looked up on every read and not cached.
            get { return Utilities.GetProSeriesInstallPath() != null; }
        }
        public bool Debug
        {
            get { return Title.ToLower().Contains("debug"); }
        }
        public bool IsHosted
        {
            // Any non-empty value of HOSTING_PROVIDER_NAME counts as hosted.
            get { return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("HOSTING_PROVIDER_NAME")); }
        }
        public string StandardCaption {
            // Example: "ProSeries Basic", eval, "2022" gives "ProSeries Basic Evaluation 2022".
            get { return string.Format("{0} {1}{2}", ProductName, (Eval ? "Evaluation " : ""), TaxYearLong); }
        }
        public Installer PatchInstaller; // do not add it to InstallContext.Restore as
                                         // it will be created from the ini/xml and TargetDir at that time
        private string _FormsTargetDir;
        public InstallContext()
        {
            Reboot = false;
            // PatchInstaller starts as an empty Installer rather than null.
            PatchInstaller = new UpdateInstaller.Installer();
        }
    }
    /// <summary>
    /// Uses the same eval test as InstallContext.Eval, and IsPurchased is always the opposite of
    /// IsEval. A null argument throws.
    /// </summary>
    public struct ProductContext
    {
        public bool IsEval;
        public bool IsPurchased;

        public ProductContext(String productContext)
        {
            // explicit memory initialization
            IsEval = productContext.ToLower().Contains("eval");
            IsPurchased = !IsEval;
        }
    }
}
