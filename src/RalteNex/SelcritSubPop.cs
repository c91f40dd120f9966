using System;

namespace RalteNex
{
    /// <summary>
    /// This class contains the main information about a Selection Criteria sub-populuation
    /// </summary>
    public class SelcritSubPop : IDisposable
    {
        /// <summary>
        /// Sub-Population number of the Selcrit
        /// </summary>
        public int SubPopNo;

        /// <summary>
        /// Design uid simualted to retrieve selcrit
        /// </summary>
        public string DrUid;

        /// <summary>
        /// Design sequence number of design to retrieve selcrits
        /// (empty for single domain/operation)
        /// </summary>
        public string DrSeqNo;

        /// <summary>
        /// Describes the combination of selection criteria terms applied to this domain
        /// </summary>
        public string SelcritCn;

        /// <summary>
        /// Minimum diameter for the subppopulation
        /// </summary>
        public double DiamSubPopMin;

        /// <summary>
        /// Maximum diameter criteria for the subppopulation
        /// </summary>
        public double DiamSubPopMax;

        /// <summary>
        /// Minimum length for the subppopulation
        /// </summary>
        public double LgthSubPopMin;

        /// <summary>
        /// Maximum length for the subppopulation
        /// </summary>
        public double LgthSubPopMax;

        /// <summary>
        /// Status
        /// </summary>
        public int Status;

        /// <summary>
        /// Constructor
        /// </summary>
        public SelcritSubPop(int SubPopNo, string DrUid, string DrSeqNo, string SelcritCn, double DiamSubPopMin, double DiamSubPopMax, double LgthSubPopMin, double LgthSubPopMax, int Status)
        {
            // Stores each argument as given, with no range check, so a minimum may exceed its
            // maximum and strings may be null or empty.
            this.SubPopNo = SubPopNo;
            this.DrUid = DrUid;
            this.DrSeqNo = DrSeqNo;
            this.SelcritCn = SelcritCn;
            this.DiamSubPopMin = DiamSubPopMin;
            this.DiamSubPopMax = DiamSubPopMax;
            this.LgthSubPopMin = LgthSubPopMin;
            this.LgthSubPopMax = LgthSubPopMax;
            this.Status = Status;
        }

        #region IDisposable Members

        /// <summary>
        /// Holds no unmanaged or disposable members, so there is nothing to release here.
        /// </summary>
        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Derived classes override this to free their own resources and should call the base
        /// version; disposing is false only when called from a finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only touch other managed objects when called from Dispose, since during finalization
            // they may already be collected.
            if (disposing)
            {
                this.ReleaseResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Called after Dispose(true) so a finalizer in a derived class does not run cleanup a
            // second time.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
