namespace UtilityBase
{
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System;
    using System.Collections.Generic;
    using HiddenStrings;
    using System.CodeDom.Compiler;
    
    
    [Serializable()]
    [DebuggerStepThrough()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="Report_Form_Production", Namespace="http://schemas.datacontract.org/2004/07/DataModel")]
    public class Report_Form_Production : object, IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<int, string>[]> fieldsField;
        
        [OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<int, string>[]> materialsField;
        
        [OptionalFieldAttribute()]
        private System.Collections.Generic.Dictionary<System.Collections.Generic.KeyValuePair<int, string>, System.Collections.Generic.KeyValuePair<int, string>[]> unitsField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.extensionDataField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<int, string>[]> Fields
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.fieldsField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if ((object.ReferenceEquals(this.fieldsField, value) != true))
                {
                    this.fieldsField = value;
                    this.RaisePropertyChanged(StringTable.GetString(1800));
                }
            }
        }
        
        [DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<int, string>[]> Materials
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.materialsField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if ((object.ReferenceEquals(this.materialsField, value) != true))
                {
                    this.materialsField = value;
                    this.RaisePropertyChanged(StringTable.GetString(1816));
                }
            }
        }
        
        [DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<System.Collections.Generic.KeyValuePair<int, string>, System.Collections.Generic.KeyValuePair<int, string>[]> Units
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.unitsField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if ((object.ReferenceEquals(this.unitsField, value) != true))
                {
                    this.unitsField = value;
                    this.RaisePropertyChanged(StringTable.GetString(1838));
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                System.ComponentModel.PropertyChangedEventHandler handler;
                handler = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler expected;
                expected = handler;
                System.ComponentModel.PropertyChangedEventHandler updated;
                updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, expected);
                while ((object.ReferenceEquals(handler, expected) != true))
                {
                    expected = handler;
                    updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(expected, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, expected);
                }
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler handler;
                handler = this.propertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler expected;
                expected = handler;
                System.ComponentModel.PropertyChangedEventHandler updated;
                updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, expected);
                while ((object.ReferenceEquals(handler, expected) != true))
                {
                    expected = handler;
                    updated = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(expected, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedField, updated, expected);
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler;
            handler = this.propertyChangedField;
            if ((handler != null))
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Report_Form_Production() : 
                base()
        {
            Bootstrapper.Start();
        }
    }
}
