/*
 * Credit card entry fields, one per Type, each registered in a static dictionary on Awake. Every
 * change copies the field's value into the matching property of the CreditCardData from
 * PurchaseMenu, then re-checks all fields and updates CreditCardErrorLabel. The error text appears
 * only once BShouldShowErrorMessages is set, while a complete form always clears the label.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Shop
{
    public class CreditCardInputField : RWInputField
    {

        public enum Type
        {
            CardNumber,
            ExpMonth,
            ExpYear,
            CVV,
            FirstName,
            LastName
        }

        [SerializeField]
        Type _type;

        /// <summary>
        /// One field per type. A later field with the same type replaces the earlier one.
        /// </summary>
        static Dictionary<Type, CreditCardInputField> _dictionary = new Dictionary<Type, CreditCardInputField>();



        /// <summary>
        /// Reset when any field is destroyed, so a reopened form shows no error text until this
        /// flag is set again.
        /// </summary>
        public static bool BShouldShowErrorMessages;
        protected override void Awake()
        {
            base.Awake();
            _dictionary[_type] = this;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            BShouldShowErrorMessages = false;
        }
        public static void ClearAll()
        {
            RWUtils.ForEachValue(_dictionary, dField_ => dField_.MyInput.value = string.Empty);
        }
        protected override void OnChange()
        {
            CreditCardData data_ = PurchaseMenu.GetCreditCardData();
            string value_ = MyInput.value;

            switch (_type)
            {
                case Type.CardNumber:
                    data_.Number = value_;
                    break;
                case Type.ExpMonth:
                    data_.expire_month = value_;
                    break;
                case Type.ExpYear:
                    data_.expire_year = value_;
                    break;
                case Type.CVV:
                    data_.cvv2 = value_;
                    break;
                case Type.FirstName:
                    data_.first_name = value_;
                    break;
                case Type.LastName:
                    data_.last_name = value_;
                    break;
            }
            RefreshVisuals();
        }

        /// <summary>
        /// When the form is incomplete and the flag is off, the label keeps whatever text it had
        /// before.
        /// </summary>
        public static void RefreshVisuals()
        {
            if (!GetAreAllFieldsFilled())
            {
                if (BShouldShowErrorMessages)
                {
                    CreditCardErrorLabel.Show("Not all fields are filled!");
                }
            }
            else
            {
                CreditCardErrorLabel.Show(string.Empty);
            }
        }

        public static bool GetAreAllFieldsFilled()
        {
            // With no registered fields this returns true.
            foreach (CreditCardInputField field_ in _dictionary.Values)
            {
                if (!field_.GetIsFilled())
                {
                    return false;
                }
            }
            return true;
        }

        bool GetIsFilled()
        {
            string value_ = MyInput.value;
            switch (_type)
            {
                case Type.CardNumber:
                case Type.ExpMonth:
                case Type.ExpYear:
                case Type.CVV:
                    // The card number, month, year and CVV count as filled only at exactly
                    // characterLimit characters. For example, with a limit of 3, "12" is not
                    // filled, and a limit of 0 accepts only an empty value. Names need at least
                    // two characters.
                    return value_.Length == MyInput.characterLimit;
                case Type.FirstName:
                case Type.LastName:
                    return value_.Length > 1;
                default:
                    return false;
            }
        }
    }
}
