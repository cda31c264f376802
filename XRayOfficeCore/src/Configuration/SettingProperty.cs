/*
 * Keeps one typed setting in sync with the value, min, max and datatype attributes of its node.
 * Strings, enums and primitives are written with ToString and read back with Convert.ChangeType or
 * Enum.Parse on every get. Other serializable types are stored as BinaryFormatter bytes turned
 * into a Windows-1252 string. Values that implement IDataValueChanged get handlers attached, so
 * their own changes are serialized again. Each successful set raises ValueChanged with the old
 * value and sets HasChanges.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace XRayOfficeCore.Configuration
{
    public class SettingProperty<T> : SettingPropertyBase
    {
        /// <summary>
        /// Cached value; the getter overwrites it from the node whenever the value attribute is
        /// present.
        /// </summary>
        private T _value = default(T);
        /// <summary>
        /// Held at default(T) until loaded; a default bound counts as not loaded, so the getter
        /// reads the attribute again.
        /// </summary>
        private T _min = default(T);
        private T _max = default(T);

        public event EventHandler<SettingPropertyEventArgs<T>> ValueChanged;

        #region properties
        internal override object ObjValue
        {
            get { return Value; }
            set { Value = (T)value; }
        }

        public T Min
        {
            get
            {
                // With T int and min="5", _min starts at 0 (the default), so "5" is converted and
                // cached; a stored "0" is read on every call.
                if (_min == null || _min.Equals(default(T)))
                {
                    if (Node.Attributes["min"] != null)
                    {
                        _min = (T)Convert.ChangeType(Node.Attributes["min"].Value, typeof(T));
                    }
                }
                return _min;
            }
            set
            {
                // Only writes the attribute when the bound changes; a null _min here would throw.
                if (!_min.Equals(value))
                {
                    _min = value;
                    Node.SetAttribute("min", _min.ToString());
                }
            }
        }

        public T Max
        {
            get
            {
                if (_max == null || _max.Equals(default(T)))
                {
                    if (Node.Attributes["max"] != null)
                    {
                        _max = (T)Convert.ChangeType(Node.Attributes["max"].Value, typeof(T));
                    }
                }
                return _max;
            }
            set
            {
                if (!_max.Equals(value))
                {
                    _max = value;
                    Node.SetAttribute("max", _max.ToString());
                }
            }
        }

        public T Value
        {
            get
            {
                Type cType = typeof(T);
                // Serializable non-enum, non-primitive, non-string types take the binary path; the
                // rest are parsed from text below.
                if (cType.IsValueType || cType.IsClass)
                {
                    if (cType.IsSerializable && (!cType.IsEnum) && (!cType.IsPrimitive) && !typeof(T).Equals(typeof(string)))
                    {
                        // Reference types deserialize only while nothing is cached; structs
                        // deserialize again on every read.
                        if ((_value == null || !cType.IsClass) && Node.Attributes["value"] != null)
                        {
                            Deserialize();
                        }
                        return _value;
                    }
                }

                if (Node.Attributes["value"] != null)
                {
                    // Enum.Parse needs the runtime enum type, taken from the current value,
                    // because Convert.ChangeType is used for the other types.
                    if (_value != null && _value.GetType().IsEnum)
                        _value = (T)Enum.Parse(_value.GetType(), Node.Attributes["value"].Value);
                    else
                        _value = (T)Convert.ChangeType(Node.Attributes["value"].Value, typeof(T));
                }
                return _value;
            }
            set
            {
                Type cType = typeof(T);
                // Captured before any change so ValueChanged can report it.
                T oldValue = _value;

                if (cType.IsValueType || cType.IsClass)
                {
                    if (cType.IsSerializable && (!cType.IsEnum) && (!cType.IsPrimitive) && !typeof(T).Equals(typeof(string)))
                    {
                        if (value != null)
                        {
                            IDataValueChanged newValueChanged = value as IDataValueChanged;
                            if (newValueChanged != null)
                            {
                                // The new object's handlers are attached before the old one's are
                                // removed. When the same instance is assigned again, this add and
                                // the remove below leave one subscription.
                                newValueChanged.DataValueChanged += new EventHandler(valueChanged_DataValueChanged);
                                newValueChanged.ForgetMe += new EventHandler(valueChanged_ForgetMe);

                            }

                            if (_value != null)
                            {
                                IDataValueChanged oldValueChanged = _value as IDataValueChanged;
                                if (oldValueChanged != null)
                                {
                                    oldValueChanged.DataValueChanged -= new EventHandler(valueChanged_DataValueChanged);
                                    oldValueChanged.ForgetMe -= new EventHandler(valueChanged_ForgetMe);
                                }
                            }
                            _value = value;
                            // Writes the binary form and sets HasChanges; the event is raised
                            // after this, so listeners see the node already updated.
                            Serialize();

                            if (ValueChanged != null)
                                ValueChanged(this, new SettingPropertyEventArgs<T>(this, oldValue));

                            HasChanges = true;
                        }
                        else
                        {
                            if (_value != null)
                            {
                                IDataValueChanged oldValueChanged = _value as IDataValueChanged;
                                if (oldValueChanged != null)
                                {
                                    oldValueChanged.DataValueChanged -= new EventHandler(valueChanged_DataValueChanged);
                                    oldValueChanged.ForgetMe -= new EventHandler(valueChanged_ForgetMe);
                                }
                            }
                            _value = value;
                            // else the getter would read the old value back from the node
                            Node.RemoveAttribute("value");
                            if (ValueChanged != null)
                                ValueChanged(this, new SettingPropertyEventArgs<T>(this, oldValue));

                            HasChanges = true;
                        }
                        return;
                    }
                }
                
                // bool always takes this branch, so assigning the same bool still rewrites the
                // attribute and raises the event.
                if(_value == null || !_value.Equals(value) || typeof(T).Equals(typeof(bool)))
                {
                    // A range is given when Min and Max differ, as GetProperty sets it; either may be 0.
                    if (Min != null && Max != null && !Min.Equals(Max))
                    {
                        // With Min 0 and Max 10, a value of 12 fails InRange and throws before the
                        // node or cache change, so a rejected value leaves no trace.
                        if(!InRange(value))
                        {
                            throw new ArgumentOutOfRangeException(
                                string.Format("Der Wert muss zwischen {0} und {1} liegen.", Min, Max));
                        }
                    }
                    // Calls ToString on the value, so a null value of a class type on this path
                    // throws here.
                    Node.SetAttribute("value", value.ToString());
                    _value = value;

                    if (ValueChanged != null)
                        ValueChanged(this, new SettingPropertyEventArgs<T>(this, oldValue));

                    HasChanges = true;
                }
            }
        }

        internal string DataType
        {
            get
            {
                // Returns an empty string when the node has no datatype attribute.
                string strRetVal = string.Empty;

                if (Node.Attributes["datatype"] != null)
                {
                    strRetVal = Node.Attributes["datatype"].Value;
                }

                return strRetVal;
            }
            set
            {
                this.Node.SetAttribute("datatype", value);
                this.HasChanges = true;
            }
        }
        #endregion

        /// <summary>
        /// Compares as doubles: min 1, max 5, value 3.0 returns true. Bounds and values that cannot
        /// be converted count as in range.
        /// </summary>
        private bool InRange(T value)
        {
            bool bRetVal = true;
            try
            {
                double min = Convert.ToDouble(Min);
                double max = Convert.ToDouble(Max);
                double valu = Convert.ToDouble(value);

                if (valu < min || valu > max)
                    bRetVal = false;
            }
            catch // cannot be converted, we assume the value is OK
            {
            }
            return bRetVal;
        }

        /// <summary>
        /// Called when a held object reports an internal change; writes it to the node again so the
        /// attribute matches the object.
        /// </summary>
        private void valueChanged_DataValueChanged(object sender, EventArgs e)
        {
            Serialize();
        }

        /// <summary>
        /// Detaches from the current _value, not from the sender, which is assumed to be the same
        /// object.
        /// </summary>
        private void valueChanged_ForgetMe(object sender, EventArgs e)
        {
            IDataValueChanged newValueChanged = _value as IDataValueChanged;
            newValueChanged.DataValueChanged -= new EventHandler(valueChanged_DataValueChanged);
            newValueChanged.ForgetMe -= new EventHandler(valueChanged_ForgetMe);
        }

        /// <summary>
        /// Reverses Serialize: string to bytes through code page 1252, then BinaryFormatter, then
        /// handlers attached to the new object.
        /// </summary>
        private void Deserialize()
        {
            string strValue = Node.Attributes["value"].Value;

            // Windows-1252 maps every byte to one char and back; the UTF-8 default of Mono does not.
            byte[] buffer = Encoding.GetEncoding(1252).GetBytes(strValue);
            MemoryStream stream = new MemoryStream(buffer);
            BinaryFormatter bf = new BinaryFormatter();
            _value = (T)bf.Deserialize(stream);
            IDataValueChanged newValueChanged = _value as IDataValueChanged;
            if(newValueChanged  != null)
            {
                newValueChanged.DataValueChanged += new EventHandler(valueChanged_DataValueChanged);
                newValueChanged.ForgetMe += new EventHandler(valueChanged_ForgetMe);
            }
        }
        
        /// <summary>
        /// Handlers are removed for the duration of the write, so they are not part of the object
        /// graph the formatter stores, and then attached again. A missing node skips the write. Any
        /// exception is logged, not thrown, so the attribute can keep the old bytes.
        /// </summary>
        private void Serialize()
        {
            try
            {
                IDataValueChanged iTmp = _value as IDataValueChanged;

                if (this.Node != null)
                {
                    if (iTmp != null)
                    {
                        iTmp.DataValueChanged -= new EventHandler(valueChanged_DataValueChanged);
                        iTmp.ForgetMe -= new EventHandler(valueChanged_ForgetMe);
                    }

                    MemoryStream ms = new MemoryStream();
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(ms, _value);
                    byte[] buffer = ms.ToArray();

                    // Every byte maps to one character in 1252, so Deserialize gets the same bytes
                    // back.
                    string strBuffer = Encoding.GetEncoding(1252).GetString(buffer);

                    Node.SetAttribute("value", strBuffer);

                    if (iTmp != null)
                    {
                        iTmp.DataValueChanged += new EventHandler(valueChanged_DataValueChanged);
                        iTmp.ForgetMe += new EventHandler(valueChanged_ForgetMe);
                    }

                    HasChanges = true;
                }
            }
            catch(Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }
    }

    #region SettingPropertyEventArgs
    /// <summary>
    /// Sent with ValueChanged: the property that changed and its value before the set.
    /// </summary>
    public class SettingPropertyEventArgs<T> : EventArgs
    {
        SettingProperty<T> _property = null;
        T _oldValue;

        public SettingPropertyEventArgs(SettingProperty<T> property, T oldValue)
        {
            _property = property;
            _oldValue = oldValue;
        }

        public T OldValue
        {
            get { return _oldValue; }
        }

        public SettingProperty<T> Property
        {
            get { return _property; }
        }
    }
    #endregion
}
