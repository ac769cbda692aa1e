/*
 * Fills and places a panel of deck statistics for a list of card ids. The static Show methods
 * reach the singleton through RWUtils.Do. Both run ShowBase, which activates the object and runs
 * Initiate to count the cards and write every label. They then set the scale and either place the
 * panel beside a deck in the game menu or at a fixed local position in the deck builder. Hide
 * moves the panel to Constants.OUT_OF_VIEW and deactivates it.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeckDetailsViewer : MBABSingleton<DeckDetailsViewer>
{
    /// <summary>
    /// A local position, not a world one, applied in the deck builder view.
    /// </summary>
    private readonly Vector3 DECKBUILDER_POSITION = new Vector3(-0.87f, -0.21f, 35.0f);

    [SerializeField]
    private TMPro.TextMeshPro _units;
    [SerializeField]
    private TMPro.TextMeshPro _spells;
    [SerializeField]
    private TMPro.TextMeshPro _totalPower;
    [SerializeField]
    private TMPro.TextMeshPro _avaragePower;
    [SerializeField]
    private TMPro.TextMeshPro _runesCost;

    /// <summary>
    /// Label i shows how many units cost i power points. _powersBars is matched by index. Slots
    /// past 9 get no data because the counters stop at 9.
    /// </summary>
    [SerializeField]
    private TMPro.TextMeshPro[] _powers = new TMPro.TextMeshPro[0];

    [SerializeField]
    private RWBar[] _powersBars = new RWBar[0];

    [SerializeField]
    private TMPro.TextMeshPro _mythicalAmounts;
    [SerializeField]
    private TMPro.TextMeshPro _uniqueAmounts;
    [SerializeField]
    private TMPro.TextMeshPro _rareAmounts;
    [SerializeField]
    private TMPro.TextMeshPro _basicAmounts;

    [SerializeField]
    private TMPro.TextMeshPro _strengthAmounts;
    [SerializeField]
    private TMPro.TextMeshPro _agilityAmounts;
    [SerializeField]
    private TMPro.TextMeshPro _intelligenceAmounts;

    [SerializeField]
    private SpriteRenderer _frame;

    /// <summary>
    /// The unit and spell counts use these colors when they meet the deck minimum, and red
    /// otherwise.
    /// </summary>
    private Color _unitsColor = new Color(1f, 0.5686275f, 0f);
    private Color _spellsColor = new Color(0.4392157f, 0.1254902f, 0.6862745f);

    /// <summary>
    /// Shift applied in the game menu after the frame is placed beside the deck; on mobile it is
    /// scaled by the scale ratio.
    /// </summary>
    private const float GAME_MENU_X_OFFSET_PC = -0.35f;

    private const float GAME_MENU_PC_SCALE = 0.014f;
    private const float GAME_MENU_MOBILE_SCALE = 0.016f;

    private const float DECKBUILDER_PC_SCALE = 0.015f;
    private const float DECKBUILDER_MOBILE_SCALE = 0.015f;

    public static void ShowGameMenu(DeckBuilder.DeckBuilderDeck deck_)
    {
        RWUtils.Do(MBABSingleton<DeckDetailsViewer>.Instance, "1", (x) =>
        {
            x.ShowGameMenuInternal(deck_);
        });
    }

    public static void ShowDeckBuilder(List<int> cardsIDs_)
    {
        RWUtils.Do(MBABSingleton<DeckDetailsViewer>.Instance, "1", (x) =>
        {
            x.ShowDeckBuilderInternal(cardsIDs_);
        });
    }

    private void ShowGameMenuInternal(DeckBuilder.DeckBuilderDeck deck_)
    {
        if (RWUtils.IsNull(deck_, "1") == true)
        {
            return; // !
        }

        ShowBase(deck_.CardsIDs);

        // The scale is set before positioning because the placement uses the frame's world bounds,
        // which follow this scale.
        transform.localScale = Vector3.one * ((RWUtils.IsMobile == false) ? GAME_MENU_PC_SCALE : GAME_MENU_MOBILE_SCALE);

        SetProperGameMenuPosition(deck_);
    }

    private void ShowDeckBuilderInternal(List<int> cardsIDs_)
    {
        ShowBase(cardsIDs_);

        transform.localPosition = DECKBUILDER_POSITION;
        transform.localScale = Vector3.one * ((RWUtils.IsMobile == false) ? DECKBUILDER_PC_SCALE : DECKBUILDER_MOBILE_SCALE);
    }

    private void ShowBase(List<int> cardsIDs_)
    {
        gameObject.SetActive(true);

        Initiate(cardsIDs_);
    }

    public static void Hide()
    {
        if (RWUtils.IsNull(MBABSingleton<DeckDetailsViewer>.Instance, "1") == true)
        {
            return;
        }

        MBABSingleton<DeckDetailsViewer>.Instance.transform.position = Constants.OUT_OF_VIEW;
        MBABSingleton<DeckDetailsViewer>.Instance.gameObject.SetActive(false);
    }

    private void SetProperGameMenuPosition(DeckBuilder.DeckBuilderDeck deck_)
    {
        if (RWUtils.IsNull(deck_, "1") == true)
        {
            return;
        }

        if (RWUtils.IsNull(_frame, "2") == true)
        {
            return;
        }

        // Places the frame to the left of the deck, then shifts it vertically so it stays inside
        // the UI panel's top and bottom corners.
        Transform iDeckBuilderDeckTransform = deck_.transform;

        var halfXFrame = _frame.bounds.extents.x;
        var halfYFrame = _frame.bounds.extents.y;

        var halfXDeck = 0f;
        var halfYDeck = 0f;

        // If the deck gives no bounds, its half sizes stay 0.
        RWUtils.Do(deck_.GetBounds(), (x) =>
        {
            halfXDeck = x.extents.x;
            halfYDeck = x.extents.y;
        });

        Vector3 iDeckPosition = iDeckBuilderDeckTransform.position;

        // Moves left by both half widths, and by 0.73 toward negative z.
        Vector3 newPosition = iDeckPosition + Vector3.right * (-halfXFrame - halfXDeck) - Vector3.forward * 0.73f;

        Vector3[] mWorldCorners = RWUtils.Get(RWUIRoot.GetPanel(), (x) =>
        {
            return x.worldCorners;
        });

        float iDeckFrameYPosition = iDeckBuilderDeckTransform.position.y;

        if (RWUtils.IsIndexNotValid(mWorldCorners, 1, "72") == true)
        {
            return;
        }

        if (RWUtils.IsIndexNotValid(mWorldCorners, 3, "73") == true)
        {
            return;
        }

        // Corner 1 gives the panel's top y and corner 3 its bottom y.
        float iTop = mWorldCorners[1].y;
        float iBottom = mWorldCorners[3].y;

        // Example: with top 5, deck y 4 and half deck height 0.5, topDistance is 1.5. With a half
        // frame height of 2, the panel moves down by 0.5. Only one side is corrected, and the top
        // takes precedence when both are short.
        float topDistance = iTop - iDeckFrameYPosition + halfYDeck;
        float bottomDistance = (iBottom - iDeckFrameYPosition - halfYDeck) * -1;

        if (topDistance < halfYFrame)
        {
            newPosition.y -= (halfYFrame - topDistance);
        }
        else if (bottomDistance < halfYFrame)
        {
            newPosition.y += (halfYFrame - bottomDistance);
        }

        // The ratio is 1 on desktop. On mobile it is 0.016 / 0.014, about 1.14, so the -0.35
        // offset grows to about -0.4.
        float iScaleRatio = ((RWUtils.IsMobile == false) ? GAME_MENU_PC_SCALE : GAME_MENU_MOBILE_SCALE) / GAME_MENU_PC_SCALE;

        newPosition.x += GAME_MENU_X_OFFSET_PC * iScaleRatio;

        transform.position = newPosition;
    }

    private void Initiate(List<int> cardsIDs_)
    {
        if (RWUtils.IsNull(cardsIDs_, "1") == true)
        {
            return;
        }

        // Total power and rune price add up every card that has params, spells included. The power
        // histogram counts only units.
        int power = 0;

        // The unit and spell counts come from the id list helpers, separately from the loop below.
        int units = cardsIDs_.GetOnlyUnits().Count;
        int spells = cardsIDs_.GetOnlySpells().Count;
        
        int deckCount = cardsIDs_.Count;
        int totalPrice = 0;

        int mythicalAmounts = 0;
        int uniqueAmounts = 0;
        int rareAmounts = 0;
        int basicAmounts = 0;

        int strengthAmount = 0;
        int agilityAmount = 0;
        int intelligenceAmount = 0;

        // One counter per power value from 0 to 9. Slot 9 also collects every unit that costs more
        // than 9.
        int[] powersCounter = new int[10];

        int maxPowerCounter = 0;

        foreach (int id in cardsIDs_)
        {
            Card.Params cardParams = RWUtils.Get(Card.CardsParamsCollection, id, "id: " + id);

            if (RWUtils.IsNull(cardParams, "73") == true)
            {
                continue;
            }

            // A rarity or affiliation outside these cases is counted in neither tally.
            switch (cardParams.rarity)
            {
                case Card.Rarity.Mythical:
                    mythicalAmounts++;
                    break;
                case Card.Rarity.Unique:
                    uniqueAmounts++;
                    break;
                case Card.Rarity.Rare:
                    rareAmounts++;
                    break;
                case Card.Rarity.Basic:
                    basicAmounts++;
                    break;
            }

            switch (cardParams.affiliation)
            {
                case Card.Affiliation.Intelligence:
                    intelligenceAmount++;
                    break;
                case Card.Affiliation.Agility:
                    agilityAmount++;
                    break;
                case Card.Affiliation.Strength:
                    strengthAmount++;
                    break;
            }

            power += cardParams.powerPoints;
            totalPrice += cardParams.crafting_buy_price;

            // Check how many units we have of each power.
            if (cardParams.IsUnit == true)
            {
                int index = cardParams.powerPoints;

                if (index > 9)
                {
                    index = 9;
                }

                // A negative power is out of range here, so that unit is left out of the
                // histogram.
                if (RWUtils.IsIndexNotValid(powersCounter, index, "E") == true)
                {
                    continue;
                }
                powersCounter[index]++;

                if (powersCounter[index] > maxPowerCounter)
                {
                    maxPowerCounter = powersCounter[index];
                }
            }
        }

        int maxCounter = maxPowerCounter;

        for (int i = 0; i < _powers.Length; i++)
        {
            if (RWUtils.IsIndexNotValid(powersCounter, i, i + "C") == true)
            {
                continue;
            }

            if (RWUtils.IsIndexNotValid(_powers, i, i + "D") == true)
            {
                continue;
            }

            // The label is set before the bar check, so a label without a matching bar still shows
            // its count.
            RWUtils.RWSetText(_powers[i], powersCounter[i], i + "B");

            if (RWUtils.IsIndexNotValid(_powersBars, i, i + "E") == true)
            {
                continue;
            }

            // Bars are percentages of the largest bucket: counts 2, 4 and 1 give 50, 100 and 25.
            // With no units, every bar is 0 and nothing is divided by zero.
            float value = (maxCounter > 0) ? ((float)powersCounter[i] / (float)maxCounter) * 100 : 0.0f;
            _powersBars[i].SetValue(value);
        }

        // Mythical and unique counts are shown against their deck maximums; rare and basic counts
        // are shown on their own.
        RWUtils.RWSetText(_mythicalAmounts, mythicalAmounts + "/" + Constants.DECKBUILDER.DECK_CONTENT.MAX_MYTHICALS, "1A");
        RWUtils.RWSetText(_uniqueAmounts, uniqueAmounts + "/" + Constants.DECKBUILDER.DECK_CONTENT.MAX_UNIQUES, "2A");
        RWUtils.RWSetText(_rareAmounts, rareAmounts, "3A");
        RWUtils.RWSetText(_basicAmounts, basicAmounts, "4A");

        RWUtils.RWSetTextMultilanguage(_strengthAmounts, strengthAmount + " " + RWUtils.GetMultilanguageString(Card.Affiliation.Strength), "5A");
        RWUtils.RWSetTextMultilanguage(_agilityAmounts, agilityAmount + " " + RWUtils.GetMultilanguageString(Card.Affiliation.Agility), "6A");
        RWUtils.RWSetTextMultilanguage(_intelligenceAmounts, intelligenceAmount + " " + RWUtils.GetMultilanguageString(Card.Affiliation.Intelligence), "7A");

        RWUtils.Do(_units, "1", (x) =>
        {
            x.text = units.ToString();
            x.color = (units >= Constants.DECKBUILDER.DECK_CONTENT.MIN_UNITS) ? _unitsColor : Color.red;
        });
        RWUtils.Do(_spells, "2", (x) =>
        {
            x.text = spells.ToString();
            x.color = (spells >= Constants.DECKBUILDER.DECK_CONTENT.MIN_SPELLS) ? _spellsColor : Color.red;
        });
        RWUtils.RWSetText(_totalPower, power, "3");

        // Averages over every id, including spells and ids without params. For example, 75 power
        // over 30 cards shows 2.5.
        float avaragePower = (deckCount > 0) ? ((float)power / (float)deckCount) : 0.0f;
        RWUtils.RWSetText(_avaragePower, string.Format("{0:0.0}", avaragePower), "4");

        RWUtils.RWSetText(_runesCost, totalPrice, "5");
    }
}
