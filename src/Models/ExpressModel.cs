/*
 * Selectable record for an express service: ids, codes, switches and audit values. Each value is
 * held in a private field and exposed through a property that stores it and raises change
 * notification under its own name on every assignment. The backing fields are declared in a
 * different order from the properties. That order has no runtime effect, but the notification
 * string in each setter must match its property name exactly.
 */
using System;

namespace CM.Models
{
    public class ExpressModel:Selectable
    {
		/// <summary>
		/// All numeric and date fields are nullable, so a new instance reports null for each until
		/// assigned.
		/// </summary>
		private int? _id;
		private string _code;
		private string _name;
        /// <summary>
        /// ServiceTypeId, SortingId and PriceListId hold raw integer ids; nothing in this class
        /// looks up or checks the records they point to.
        /// </summary>
        private int? _serviceTypeId;
        private string _trackingNetwork;
        private int? _sortingId;
		private int? _priceListId;
		/// <summary>
		/// MultiplePieces, Published and PrintPick are int? rather than bool, so they can hold null
		/// or any integer, not only two states.
		/// </summary>
		private int? _multiplePieces;
		private int? _volumetricMethod;
		/// <summary>
		/// VolumetricWeight is an int?, so it holds whole numbers only; a fractional value has to
		/// be converted before assignment.
		/// </summary>
		private int? _volumetricWeight;
		/// <summary>
		/// SupportSite is a free string with no format applied.
		/// </summary>
		private string _supportSite;
		private int? _published;
		private int? _printPick;
		private int? _position;
		private int? _status;
		private string _memo;
		private string _createUser;
		private DateTime? _createDate;
		private string _modifyUser;
		private DateTime? _modifyDate;

		public int? Id
		{
			get { return _id; }
			set
			{
				_id = value;
				this.RaisePropertyChanged("Id");
			}
		}
		public string Code
		{
			get { return _code; }
			set { _code = value; 
				this.RaisePropertyChanged("Code"); }
		}
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.RaisePropertyChanged("Name");
            }
        }


        public int? ServiceTypeId
		{
			get { return _serviceTypeId; }
			set
			{
				_serviceTypeId = value;
				this.RaisePropertyChanged("ServiceTypeId");
			}
		}

        public int? SortingId
        {
            get { return _sortingId; }
            set
            {
                _sortingId = value;
                this.RaisePropertyChanged("SortingId");
            }
        }

        public int? PriceListId
		{
			get { return _priceListId; }
			set
			{
				_priceListId = value;
				this.RaisePropertyChanged("PriceListId");
			}
		}
		public int? MultiplePieces
		{
			get { return _multiplePieces; }
			set { _multiplePieces = value; 
				this.RaisePropertyChanged("MultiplePieces"); }
		}
		public int? VolumetricMethod
		{
			get { return _volumetricMethod; }
			set { _volumetricMethod = value; 
				this.RaisePropertyChanged("VolumetricMethod"); }
		}
		public int? VolumetricWeight
		{
			get { return _volumetricWeight; }
			set { _volumetricWeight = value; 
				this.RaisePropertyChanged("VolumetricWeight"); }
		}
		public string SupportSite
		{
			get { return _supportSite; }
			set { _supportSite = value; 
				this.RaisePropertyChanged("SupportSite"); }
		}
		public int? Published
		{
			get { return _published; }
			set { _published = value; 
				this.RaisePropertyChanged("Published"); }
		}
		public int? PrintPick
		{
			get { return _printPick; }
			set { _printPick = value; 
				this.RaisePropertyChanged("PrintPick"); }
		}
		public int? Position
		{
			get { return _position; }
			set { _position = value; 
				this.RaisePropertyChanged("Position"); }
		}
		public int? Status
		{
			get { return _status; }
			set
			{
				_status = value;
				this.RaisePropertyChanged("Status");
			}
		}
		public string Memo
		{
			get { return _memo; }
			set { _memo = value; 
				this.RaisePropertyChanged("Memo"); }
		}
		public string CreateUser
		{
			get { return _createUser; }
			set { _createUser = value; 
				this.RaisePropertyChanged("CreateUser"); }
		}
		public DateTime? CreateDate
		{
			get { return _createDate; }
			set { _createDate = value; 
				this.RaisePropertyChanged("CreateDate"); }
		}
		public string ModifyUser
		{
			get { return _modifyUser; }
			set
			{
				_modifyUser = value;
				this.RaisePropertyChanged("ModifyUser");
			}
		}
		public DateTime? ModifyDate
		{
			get { return _modifyDate; }
			set { _modifyDate = value; 
				this.RaisePropertyChanged("ModifyDate"); }
		}
        /// <summary>
        /// The TrackingNetwork property sits after the audit properties although its field is
        /// declared second; moving it changes nothing at runtime.
        /// </summary>
        public string TrackingNetwork
        {
            get { return _trackingNetwork; }
            set
            {
                _trackingNetwork = value;
                this.RaisePropertyChanged("TrackingNetwork");
            }
        }
    }
}
