/*
 * Four serializable data contracts are defined here: MachineDetail, DayBudget, MonthBudget and
 * ClientVersion. They carry plain values and hold no logic beyond change notification, and no
 * value is validated or range-checked. Each class keeps one private backing field per member and a
 * public property whose setter stores a new value and raises PropertyChanged only when its
 * equality check reports a difference. An ExtensionData slot holds members the class does not
 * declare, so they survive a deserialize-then-serialize round trip. Event subscription uses a
 * lock-free compare-and-swap loop on a per-instance delegate field, and RaisePropertyChanged reads
 * that field once before calling it.
 */
namespace UtilityBase {
    
    
    /// <summary>
    /// The contract name and namespace in the DataContract attribute fix the wire identity,
    /// whatever the CLR namespace is. The DataMember attributes set no Name or Order, so each
    /// property's CLR name is its wire name, and DataContractSerializer writes the members
    /// alphabetically. Renaming a property therefore breaks exchange with peers that still use the
    /// old name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MachineDetail", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class MachineDetail : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps this out of Serializable-style formatting; it serves only the
        /// data-contract path, where the serializer fills it with unrecognised members on read and
        /// writes them back on write. It stays null until such a read happens.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets a formatter that honours the Serializable attribute accept a stream
        /// without this field, leaving it at its default of 0.0; the same holds for every
        /// OptionalField member below.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double AvailableTimeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double KcalInKgField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double KwhInTonField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ProductionCapacityField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TypeIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UnitIdField;
        
        /// <summary>
        /// Holds the combined invocation list of all subscribers and is null when there are none;
        /// the event accessors change it only through Interlocked.CompareExchange.
        /// </summary>
        private global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double AvailableTime {
            get {
                return this.AvailableTimeField;
            }
            set {
                // double.Equals treats two NaN values as equal and treats 0.0 as equal to -0.0. So
                // assigning NaN over NaN is silent, and assigning -0.0 over 0.0 neither stores
                // anything nor raises an event, leaving the field at 0.0.
                if ((this.AvailableTimeField.Equals(value) != true)) {
                    this.AvailableTimeField = value;
                    // The event is raised after the field is updated, so a handler that reads
                    // AvailableTime sees the new value; if a handler throws, the exception leaves
                    // the setter with the new value already stored.
                    this.RaisePropertyChanged("AvailableTime");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                // For ints the check is plain value equality: setting Id from 5 to 5 is silent,
                // while 5 to 6 raises exactly one event named Id.
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double KcalInKg {
            get {
                return this.KcalInKgField;
            }
            set {
                // No conversion or range check happens: zero or negative values are stored as
                // given, and nothing here ties KcalInKg to KwhInTon.
                if ((this.KcalInKgField.Equals(value) != true)) {
                    this.KcalInKgField = value;
                    this.RaisePropertyChanged("KcalInKg");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double KwhInTon {
            get {
                return this.KwhInTonField;
            }
            set {
                if ((this.KwhInTonField.Equals(value) != true)) {
                    this.KwhInTonField = value;
                    this.RaisePropertyChanged("KwhInTon");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                // Strings are compared by reference, not by content. A different instance holding
                // the same text, such as one built at run time, still replaces the field and
                // raises Name, while reassigning the same instance is silent; null is accepted,
                // and null over null raises nothing.
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ProductionCapacity {
            get {
                return this.ProductionCapacityField;
            }
            set {
                // ProductionCapacity and AvailableTime are independent; setting one never
                // recalculates or notifies the other.
                if ((this.ProductionCapacityField.Equals(value) != true)) {
                    this.ProductionCapacityField = value;
                    this.RaisePropertyChanged("ProductionCapacity");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TypeId {
            get {
                return this.TypeIdField;
            }
            set {
                // TypeId and UnitId are bare ints with no lookup. Because 0 is both the default
                // and a settable value, a reader cannot tell an explicit 0 from a member that was
                // missing in the stream.
                if ((this.TypeIdField.Equals(value) != true)) {
                    this.TypeIdField = value;
                    this.RaisePropertyChanged("TypeId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UnitId {
            get {
                return this.UnitIdField;
            }
            set {
                if ((this.UnitIdField.Equals(value) != true)) {
                    this.UnitIdField = value;
                    this.RaisePropertyChanged("UnitId");
                }
            }
        }
        
        /// <summary>
        /// Custom accessors make subscribe and unsubscribe lock-free: each builds a new delegate
        /// from the current list and publishes it only if the field still holds the list it started
        /// from.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    // Delegate.Combine returns value alone when the current list is null, so the
                    // first subscription stores the handler itself as the list.
                    global::System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(propertyChanged2, value)));
                    // CompareExchange returns what the field held before the attempt. For example,
                    // if threads A and B both read list L and A installs L+a first, B's exchange
                    // returns L+a, which is not L, so B loops and builds L+a+b instead of
                    // overwriting A's change.
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, propertyChanged3, propertyChanged2);
                }
                    while ((object.ReferenceEquals(propertyChanged, propertyChanged2) != true));
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    // Delegate.Remove drops the last occurrence of value and returns null once the
                    // list is empty, which is how RaisePropertyChanged later sees no subscribers.
                    // Removing a handler that was never added yields the same list, so the loop
                    // ends without change.
                    global::System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(propertyChanged2, value)));
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, propertyChanged3, propertyChanged2);
                }
                    while ((object.ReferenceEquals(propertyChanged, propertyChanged2) != true));
            }
        }
        
        /// <summary>
        /// Every setter calls this with its own property name, and the string must match the
        /// property exactly for listeners that match on the name.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The field is read once into a local, so if another thread removes the last handler
            // after the null check, the call still goes to the old list rather than to null; that
            // handler may therefore receive one more event.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                // Handlers run synchronously on the setter's thread, in subscription order, each
                // with this instance as sender.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}


namespace UtilityBase {
    
    
    /// <summary>
    /// DayBudget follows the same pattern as MachineDetail, with two members under the contract
    /// name DayBudget.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DayBudget", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class DayBudget : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double BudgetField;
        
        /// <summary>
        /// A missing Date leaves DateTime's default, which is DateTime.MinValue.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Budget {
            get {
                return this.BudgetField;
            }
            set {
                // Any double is stored, including negatives and infinities, under the same NaN and
                // signed-zero equality as the double setters in MachineDetail.
                if ((this.BudgetField.Equals(value) != true)) {
                    this.BudgetField = value;
                    this.RaisePropertyChanged("Budget");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date {
            get {
                return this.DateField;
            }
            set {
                // DateTime.Equals compares ticks only and ignores Kind. So a Utc value with the
                // same ticks assigned over a Local one counts as no change: the field keeps the
                // Local Kind and no event fires. Nothing removes the time of day, so two values on
                // the same calendar day but one tick apart count as different Dates.
                if ((this.DateField.Equals(value) != true)) {
                    this.DateField = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }
        
        /// <summary>
        /// Each instance has its own subscriber list, so a handler on one DayBudget never sees
        /// changes on another.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    global::System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(propertyChanged2, value)));
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, propertyChanged3, propertyChanged2);
                }
                    while ((object.ReferenceEquals(propertyChanged, propertyChanged2) != true));
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    global::System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(propertyChanged2, value)));
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, propertyChanged3, propertyChanged2);
                }
                    while ((object.ReferenceEquals(propertyChanged, propertyChanged2) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            // A null check on the local copy makes raising with no subscribers a no-op rather than
            // an error.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}


namespace UtilityBase {
    
    
    /// <summary>
    /// MonthBudget holds a Budget keyed by the Month_sh and Year_sh members, under the contract
    /// name MonthBudget.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MonthBudget", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class MonthBudget : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double BudgetField;
        
        /// <summary>
        /// Month_sh and Year_sh are plain ints with no range check, so a month of 0 or 13 is stored
        /// as given, and an instance read from a stream that lacks them holds 0 in each.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Month_shField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Year_shField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Budget {
            get {
                return this.BudgetField;
            }
            set {
                // Budget is stored as given and is not tied to any DayBudget values; nothing sums
                // or compares them here.
                if ((this.BudgetField.Equals(value) != true)) {
                    this.BudgetField = value;
                    this.RaisePropertyChanged("Budget");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Month_sh {
            get {
                return this.Month_shField;
            }
            set {
                // Setting Month_sh and then Year_sh raises two separate events. A handler reacting
                // to the first still sees the old Year_sh, so it observes a mixed month and year
                // until the second setter runs.
                if ((this.Month_shField.Equals(value) != true)) {
                    this.Month_shField = value;
                    this.RaisePropertyChanged("Month_sh");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Year_sh {
            get {
                return this.Year_shField;
            }
            set {
                if ((this.Year_shField.Equals(value) != true)) {
                    this.Year_shField = value;
                    this.RaisePropertyChanged("Year_sh");
                }
            }
        }
        
        /// <summary>
        /// Same compare-and-swap subscription scheme as MachineDetail, applied to this instance's
        /// own delegate field.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    global::System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(propertyChanged2, value)));
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, propertyChanged3, propertyChanged2);
                }
                    while ((object.ReferenceEquals(propertyChanged, propertyChanged2) != true));
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    global::System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(propertyChanged2, value)));
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, propertyChanged3, propertyChanged2);
                }
                    while ((object.ReferenceEquals(propertyChanged, propertyChanged2) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            // Notifications are delivered one per changed property; setting several members
            // produces several events, never one combined notice.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}


namespace UtilityBase {
    
    
    /// <summary>
    /// ClientVersion carries an Id, an UploadTime and a Version string under the contract name
    /// ClientVersion.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClientVersion", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class ClientVersion : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        /// <summary>
        /// When the stream lacks UploadTime, this stays at DateTime.MinValue.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime UploadTimeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VersionField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                // Id uses integer equality, so reassigning the same number raises nothing.
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime UploadTime {
            get {
                return this.UploadTimeField;
            }
            set {
                // The same tick-only DateTime comparison as DayBudget.Date applies: a Kind change
                // with equal ticks is not recorded.
                if ((this.UploadTimeField.Equals(value) != true)) {
                    this.UploadTimeField = value;
                    this.RaisePropertyChanged("UploadTime");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                // Version is neither parsed nor ordered; it is kept as any string or null. Because
                // the check is by reference, an equal but separate string instance still raises
                // Version.
                if ((object.ReferenceEquals(this.VersionField, value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
        
        /// <summary>
        /// Subscribe and unsubscribe retry until their compare-and-swap succeeds, so concurrent
        /// callers on one ClientVersion never lose each other's handlers.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    global::System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(propertyChanged2, value)));
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, propertyChanged3, propertyChanged2);
                }
                    while ((object.ReferenceEquals(propertyChanged, propertyChanged2) != true));
            }
            remove {
                // The loop starts from a fresh read of the field, and each pass reuses the value
                // the last exchange returned, so it needs no extra read per retry.
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
                global::System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = propertyChanged;
                    global::System.ComponentModel.PropertyChangedEventHandler propertyChanged3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(propertyChanged2, value)));
                    propertyChanged = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, propertyChanged3, propertyChanged2);
                }
                    while ((object.ReferenceEquals(propertyChanged, propertyChanged2) != true));
            }
        }
        
        /// <summary>
        /// Only the property setters call this; a subclass may also call it, since it is protected,
        /// and must pass a name that matches a real property.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
