/*
 * Checks, through DataAnnotations, that a decimal member is not greater than another property of
 * the same object, found by name with reflection when validation runs. A null on either side
 * passes, and a name that matches no property fails with its own message. Otherwise both values
 * are converted to decimal and compared.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;

namespace Model
{
    /// <summary>
    /// 金额不大于另一属性：the decimal property it marks must be less than or equal to the named property of the
    /// same object, e.g. [DecimalLessThanEqual("decChargeMoney", ErrorMessage = "优惠金额不能大于欠费金额")]
    /// on decExemptMoney. A null value passes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class DecimalLessThanEqualAttribute : ValidationAttribute
    {
        /// <summary>
        /// The default text gets the member's display name as {0} and the other property's name as
        /// {1} in FormatErrorMessage; a custom ErrorMessage replaces it.
        /// </summary>
        public DecimalLessThanEqualAttribute(string strOtherProperty)
            : base("{0}不能大于{1}")
        {
            OtherProperty = strOtherProperty;
        }

        /// <summary>
        /// 比较的属性名
        /// </summary>
        public string OtherProperty { get; private set; }

        /// <summary>
        /// A context is required because the other value is read from
        /// validationContext.ObjectInstance.
        /// </summary>
        public override bool RequiresValidationContext
        {
            get { return true; }
        }

        public override string FormatErrorMessage(string name)
        {
            return string.Format(CultureInfo.CurrentCulture, ErrorMessageString, name, OtherProperty);
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value == null)
            {
                return ValidationResult.Success;
            }
            // GetProperty matches public properties only, so naming a field lands in the
            // unknown-property branch.
            PropertyInfo other = validationContext.ObjectType.GetProperty(OtherProperty);
            if (other == null)
            {
                return new ValidationResult("未知属性 " + OtherProperty);
            }
            object otherValue = other.GetValue(validationContext.ObjectInstance, null);
            if (otherValue == null)
            {
                return ValidationResult.Success;
            }
            // Convert.ToDecimal throws on a value it cannot convert. Examples: 80 against 100
            // passes, 100 against 100 passes, and 120 against 100 fails.
            decimal decValue = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            decimal decOther = Convert.ToDecimal(otherValue, CultureInfo.InvariantCulture);
            if (decValue <= decOther)
            {
                return ValidationResult.Success;
            }
            // Naming the member lets the error attach to that field; with no member name, the
            // result names no member.
            string[] members = validationContext.MemberName != null ? new[] { validationContext.MemberName } : null;
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), members);
        }
    }
}
