using SupportLib.Helpers;

namespace SupportLib.Validate
{
    /// <summary>
    /// A value bound to a field, with whether it passed its checks and the error text.
    /// </summary>
    public class Validate<T> : Bindable
    {
        public Validate(bool isValid = true)
        {
            IsValid = isValid;
        }

        public T Data
        {
            get => Get<T>();
            set => Set(value);
        }

        public bool IsValid
        {
            get => Get<bool>();
            set => Set(value);
        }

        public string Error
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Flags an empty value: counts it and keeps the message as Error.
        /// </summary>
        public bool NullOrEmpty(ref int count, string message)
        {
            IsValid = !string.IsNullOrEmpty(Data?.ToString());
            Error = IsValid ? null : message;
            if (!IsValid)
                count++;
            return IsValid;
        }
    }
}
