/*
 * Holds card holder fields and derives a card type from the number: setting Number stores the
 * string and, when it has at least five characters, compares its first four characters against a
 * fixed prefix list to set MyType.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreditCardData
{
    private string _number;
    private string _type;

    public string expire_month;
    public string expire_year;
    public string cvv2;
    public string first_name;
    public string last_name;

    public CreditCardData()
    {

    }

    public string MyType
    {
        get { return _type; }
    }
    public string Number
    {
        get { return _number; }

        set
        {
            _number = value;

            // A null or short number returns before the switch, so _type keeps whatever an earlier
            // assignment set.
            if (_number == null || _number.Length < 5)
            {
                return;
            }
            // Remove(4) keeps characters 0 to 3. A prefix outside these cases leaves _type
            // unchanged.
            switch (_number.Remove(4))
            {
                case "4580":
                    _type = Constants.CreditCardType.visa.ToString();
                    break;

                case "5326":
                    _type = Constants.CreditCardType.visa.ToString();
                    break;

                case "5189":
                    _type = Constants.CreditCardType.visa.ToString();
                    break;

                case "3755":
                    _type = Constants.CreditCardType.visa.ToString();
                    break;

                case "3655":
                    _type = Constants.CreditCardType.visa.ToString();
                    break;

                default:
                    break;
            }
        }
    }
}
