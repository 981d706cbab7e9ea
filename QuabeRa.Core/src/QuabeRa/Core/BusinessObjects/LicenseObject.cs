/*
 * Persisted licence state of the designer. A new record starts with TrialUses in TrialPeriodDays,
 * while the serial, last licence date and attempt count are stored as given, with no checks here.
 */
using System;
using DevExpress.Xpo;
using QuabeRa.Core.Attributes;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// The licence of the designer: its serial, the trial uses left and the offline checks made
    /// </summary>
    [DesignerObject]
    public class LicenseObject : TigerObjectBase
    {
        /// <summary>
        /// The uses a new trial starts with
        /// </summary>
        public const int TrialUses = 30;

        public LicenseObject(Session session) : base(session)
        {
        }

        /// <summary>
        /// AfterConstruction runs only when the object is created, not when it is loaded. A stored
        /// record therefore keeps its remaining count, and only a new licence starts at 30.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            TrialPeriodDays = TrialUses;
        }

        private string _SerialNumber;
        [Size(100)]
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { SetPropertyValue(nameof(SerialNumber), ref _SerialNumber, value); }
        }

        private DateTime _LastLicenseDate;
        /// <summary>
        /// Left unset, this holds DateTime.MinValue, the default of DateTime.
        /// </summary>
        public DateTime LastLicenseDate
        {
            get { return _LastLicenseDate; }
            set { SetPropertyValue(nameof(LastLicenseDate), ref _LastLicenseDate, value); }
        }

        private int _TrialPeriodDays;
        public int TrialPeriodDays
        {
            get { return _TrialPeriodDays; }
            set { SetPropertyValue(nameof(TrialPeriodDays), ref _TrialPeriodDays, value); }
        }

        private int _Attempts;
        public int Attempts
        {
            get { return _Attempts; }
            set { SetPropertyValue(nameof(Attempts), ref _Attempts, value); }
        }
    }
}
