/*
 * Contracts for a value that notifies changes and keeps its rules, errors and validity, and for
 * one rule that checks a value and carries its message.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Xam.UI.Helpers.Validators
{
    public interface IValidatable<T>:INotifyPropertyChanged
    {
        List<IValidationRule<T>> Validations { get; }
        List<string> Errors { get; set; }
        string Error { get; set; }
        bool Validate();
        bool IsValid { get; set; }
    }
    public interface IValidationRule<T>
    {
        string ValidationMessage { get; set; }

        bool Check(T value);
    }
}
