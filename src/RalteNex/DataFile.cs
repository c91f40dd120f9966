/*
 * Holds a set of ArrayList tables, one per record kind, together with a pointer to a native
 * UMDataFile object that the constructor allocates and builds. The constructor creates each list
 * empty, reserves 776 bytes through Module1.@new and runs ConstructUMDataFile on that block,
 * freeing it again if construction throws. Dispose() goes through Dispose(true), which calls
 * ReleaseNativeFile, and then suppresses finalization. DisposeNow only sets the bDisposed flag and
 * writes a trace line.
 */
namespace RalteNex
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    public partial class DataFile : IDisposable
    {
        /// <summary>
        /// Set to false by the constructor and to true by DisposeNow.
        /// </summary>
        private bool bDisposed;
        /// <summary>
        /// Holds the native object built by the constructor. It stays null when Module1.@new
        /// returns null, because ConstructUMDataFile is then skipped.
        /// </summary>
        private unsafe UMDataFile* umPdrFile;
        /// <summary>
        /// The constructor sets each of these public lists to a new empty ArrayList. Because they
        /// are public fields, callers can still replace them with other lists or null.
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
        public ArrayList arlSettingUserFields;
        public ArrayList arlPlotUserFields;
        public ArrayList arlTreeUserFields;
        public ArrayList arlVegUserFields;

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
            this.arlSettingUserFields = new ArrayList();
            this.arlPlotUserFields = new ArrayList();
            this.arlTreeUserFields = new ArrayList();
            this.arlVegUserFields = new ArrayList();
            this.arlFireInformation = new ArrayList();
            this.arlFireObservation = new ArrayList();
            this.arlFireObservationSiteInfo = new ArrayList();
            this.arlFireObservationBehavior = new ArrayList();
            this.arlFireObservationWeather = new ArrayList();
            this.arlFireObservationFuels = new ArrayList();
            // At this point the raw block is only cast to UMDataFile*. It must not be used as one
            // until ConstructUMDataFile has run on it.
            UMDataFile* memory = (UMDataFile*)Module1.@new(776u);
            UMDataFile* file;
            try
            {
                // If the allocation returned null, file becomes null and the construction call is
                // not made.
                file = memory != null ? Module1.ConstructUMDataFile(memory) : null;
            }
            catch
            {
                // Frees the raw block so that a throwing ConstructUMDataFile does not leak it. The
                // bare throw then rethrows the original exception unchanged.
                Module1.@delete(memory);
                throw;
            }
            // The field is assigned only after construction has succeeded, so it never points at a
            // half-built object.
            this.umPdrFile = file;
            this.bDisposed = false;
            // Keeps this instance reachable until the end of the constructor.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Marks the flag only. It neither releases the native object nor clears the lists; that
        /// release happens only through Dispose.
        /// </summary>
        public void DisposeNow()
        {
            Trace.WriteLine("disposing object", "DataFile::Dispose");
            this.bDisposed = true;
        }

        /// <summary>
        /// A_0 is true when called from Dispose(); when it is false, nothing is released.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.ReleaseNativeFile();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Called after the release, so the finalizer is skipped for an object that has already
            // been disposed.
            GC.SuppressFinalize(this);
        }
    }
}
