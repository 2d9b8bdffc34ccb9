/*
 * Validation attribute that accepts a null value, a value whose string form is empty, or a string
 * that DateTime.TryParse can read as a date.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;

namespace OblaNo
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    internal sealed class DateValidatorAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            DateTime dummyDate = new DateTime();

            // Requiredness is not checked here, and the parsed date is thrown away because only
            // success or failure matters.
            if (value == null || value.ToString().Length.Equals(0))
                return true;
            else
                return DateTime.TryParse(value.ToString(), out dummyDate);
        }
    }
}
