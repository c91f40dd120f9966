/*
 * Gathers the record sets of one data file into public ArrayList fields, one per category such as
 * settings, plot designs, measurements, witness trees, fire observations and damage agents, and
 * pairs them with a native UMDataFile pointer. The constructor creates every list empty before it
 * obtains that pointer through Module1.@new and Module1.azp. Disposal goes through Dispose(),
 * which calls Dispose(true) and so bdp, while DisposeNow only traces and sets the bDisposed flag.
 */
namespace RalteNex {
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using ATL;

    public partial class DataFile : IDisposable
    {
        /// <summary>
        /// Every list field is non-null right after construction because the constructor creates
        /// each one empty, but being public, any caller can reassign or replace them afterwards.
        /// </summary>
        public ArrayList arlVersionInformation;
        public ArrayList arlDnwdySettingDesign;
        public ArrayList arlDnwdySettingDesignRemarks;
        public ArrayList arlSettingData;
        public ArrayList arlSettingRemarks;
        public ArrayList arlSfcSettingDesign;
        public ArrayList arlSfcSettingDesignRemarks;
        public ArrayList arlSpeciesMgtInterest;
        public ArrayList arlSettingDamage;
        public ArrayList arlTreeSettingDesign;
        public ArrayList arlTreeSettingDesignRemarks;
        public ArrayList arlVegSettingDesign;
        public ArrayList arlVegSettingDesignRemarks;
        public ArrayList arlDnwdyMeas;
        public ArrayList arlDnwdyPlotDesign;
        public ArrayList arlPlotHistory;
        public ArrayList arlPlotMeas;
        public ArrayList arlPlotRemarks;
        public ArrayList arlSfcPlotDesign;
        public ArrayList arlTreePlotDesign;
        public ArrayList arlVegPlotDesign;
        public ArrayList arlSfcMeas;
        public ArrayList arlTreeMeas;
        public ArrayList arlVegMeasByLifeform;
        public ArrayList arlVegMeasBySpeciesLayer;
        public ArrayList arlVegMeasBySpecies;
        public ArrayList arlWitnessTree;
        public ArrayList arlWitnessNavigation;

        public ArrayList arlFireInformation;
        public ArrayList arlFireObservation;
        public ArrayList arlFireObservationSiteInfo;
        public ArrayList arlFireObservationBehavior;
        public ArrayList arlFireObservationWeather;
        public ArrayList arlFireObservationFuels;

        /// <summary>
        /// These two lists are separate from arlSettingDamage, which the constructor creates along
        /// with the other setting lists.
        /// </summary>
        public ArrayList arlDamageAgents;
        public ArrayList arlDamageSeverities;

        /// <summary>
        /// Assigned once in the constructor and left null when Module1.@new returns null, so code
        /// reading it must allow for a null pointer.
        /// </summary>
        private unsafe UMDataFile* umPdrFile;
        /// <summary>
        /// Set false at the end of the constructor and set true only by DisposeNow; the Dispose
        /// methods shown here neither read nor change it.
        /// </summary>
        private bool bDisposed;

        public unsafe DataFile()
        {
            Trace.WriteLine("c'tor", "DataFile::DataFile");

            this.arlVersionInformation = new ArrayList();

            this.arlSettingDamage = new ArrayList();
            this.arlSettingData = new ArrayList();
            this.arlSettingRemarks = new ArrayList();
            this.arlSpeciesMgtInterest = new ArrayList();

            this.arlDnwdySettingDesign = new ArrayList();
            this.arlDnwdySettingDesignRemarks = new ArrayList();

            this.arlSfcSettingDesign = new ArrayList();
            this.arlSfcSettingDesignRemarks = new ArrayList();

            this.arlTreeSettingDesign = new ArrayList();
            this.arlTreeSettingDesignRemarks = new ArrayList();

            this.arlVegSettingDesign = new ArrayList();
            this.arlVegSettingDesignRemarks = new ArrayList();

            this.arlDnwdyMeas = new ArrayList();
            this.arlDnwdyPlotDesign = new ArrayList();

            this.arlPlotMeas = new ArrayList();
            this.arlPlotHistory = new ArrayList();
            this.arlPlotRemarks = new ArrayList();

            this.arlSfcMeas = new ArrayList();
            this.arlSfcPlotDesign = new ArrayList();

            this.arlTreeMeas = new ArrayList();
            this.arlTreePlotDesign = new ArrayList();

            this.arlVegMeasByLifeform = new ArrayList();
            this.arlVegMeasBySpeciesLayer = new ArrayList();
            this.arlVegMeasBySpecies = new ArrayList();
            this.arlVegPlotDesign = new ArrayList();

            this.arlWitnessTree = new ArrayList();
            this.arlWitnessNavigation = new ArrayList();

            this.arlFireInformation = new ArrayList();
            this.arlFireObservation = new ArrayList();
            this.arlFireObservationSiteInfo = new ArrayList();
            this.arlFireObservationBehavior = new ArrayList();
            this.arlFireObservationWeather = new ArrayList();
            this.arlFireObservationFuels = new ArrayList();

            this.arlDamageAgents = new ArrayList();
            this.arlDamageSeverities = new ArrayList();

            // The pointer from Module1.@new is passed to Module1.azp only when it is non-null, and
            // the result of azp becomes umPdrFile.
            UMDataFile* pMemory = (UMDataFile*)Module1.@new(776u);
            try
            {
                this.umPdrFile = (pMemory != null) ? Module1.azp(pMemory) : null;
            }
            catch
            {
                // If azp throws, the same pMemory is handed to Module1.alq before the exception is
                // rethrown, so the caller still sees the failure and umPdrFile keeps its default
                // null.
                Module1.alq(pMemory);
                throw;
            }

            // Runs last, so it is reached only when the pointer step did not throw.
            this.bDisposed = false;
        }

        /// <summary>
        /// Traces and sets the flag only; it does not call bdp or Dispose, so nothing held through
        /// umPdrFile is touched here.
        /// </summary>
        public void DisposeNow()
        {
            Trace.WriteLine("disposing object", "DataFile::Dispose");
            this.bDisposed = true;
        }


        /// <summary>
        /// Releases all resources used by the DataFile.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool fDisposing)
        {
            // bdp runs only on the explicit path where fDisposing is true; with false, the method
            // does nothing.
            if (fDisposing == true)
            {
                this.bdp();
            }
        }

        /// <summary>
        /// Dispose(true) runs before SuppressFinalize, which tells the garbage collector not to
        /// call a finalizer for this object.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
