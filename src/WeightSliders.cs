/*
 * Stores weights for nine card kinds and a drawing-power value, and fills them from sliders. On
 * request it rebuilds a NationCreator's card list and sets a NationEditor's power. Each small
 * public method copies one slider's current value into one field, and several of them write the
 * same field. The four list builders (ApplyFirstCardSet, ApplySecondCardSet, ApplyThirdCardSet,
 * confirmWeights) share one shape and differ only in which TextLookup calls supply the card names.
 * Slider values reach the cards and brush only when one of these builders runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeightSliders : MonoBehaviour
{
    public NationCreator card;
    public NationEditor brush;
    public GameMenu Escape;

    /// <summary>
    /// This is the drawing power given to the brush if drawSlider is never read.
    /// </summary>
    private float drawValue = 4500;
    /// <summary>
    /// The default weights, used until a slider is read, are 4 for each expand kind, 2 for each
    /// split kind and 1 for the rest.
    /// </summary>
    private float largeExpandValue = 4;
    private float mediumExpandValue = 4;
    private float smallExpandValue = 4;
    private float splitValue = 2;
    private float smallSplitValue = 2;
    private float unionValue = 1;
    private float newNationValue = 1;
    private float newLeaderValue = 1;
    private float buildCastleValue = 1;
    /// <summary>
    /// Each slider is read only by the setters of its matching field; for example, bcSlider feeds
    /// buildCastleValue and drawSlider feeds drawValue.
    /// </summary>
    public Slider leSlider;
    public Slider meSlider;
    public Slider seSlider;
    public Slider sSlider;
    public Slider ssSlider;
    public Slider nnSlider;
    public Slider uSlider;
    public Slider nlSlider;
    public Slider bcSlider;
    public Slider drawSlider;
    public Scrollbar scroll;

    /// <summary>
    /// This only stores the value; the cards change on the next call to a list builder.
    /// </summary>
    public void UpdateBuildCastleWeight()
    {
        buildCastleValue = bcSlider.value;
    }

    public void ApplyFirstCardSet()
    {
        // Clearing first replaces the whole list, so calling this twice leaves nine cards, not
        // eighteen.
        card.allCards.Clear();
        // Weights are stored as they are. With the defaults, the nine weights add up to
        // 4+4+4+2+2+1+1+1+1 = 20.
        card.allCards.Add(new Card { cardName = TextLookup.d(), weight = largeExpandValue });
        card.allCards.Add(new Card { cardName = TextLookup.e(), weight = mediumExpandValue });
        card.allCards.Add(new Card { cardName = TextLookup.f(), weight = smallExpandValue });
        card.allCards.Add(new Card { cardName = TextLookup.g(), weight = splitValue });
        card.allCards.Add(new Card { cardName = TextLookup.h(), weight = smallSplitValue });
        card.allCards.Add(new Card { cardName = TextLookup.i(), weight = unionValue });
        card.allCards.Add(new Card { cardName = TextLookup.j(), weight = newNationValue });
        card.allCards.Add(new Card { cardName = TextLookup.k(), weight = newLeaderValue });
        card.allCards.Add(new Card { cardName = TextLookup.l(), weight = buildCastleValue });
        // Both brush powers get the same value, so with the default both become 4500.
        brush.maxPower = drawValue;
        brush.normalPower = drawValue;
        // The menu's escape flag is cleared after the new card set is in place.
        Escape.hitEscape = false;
    }

    public void SetSmallExpandWeight()
    {
        smallExpandValue = seSlider.value;
    }

    /// <summary>
    /// This does the same as SetSmallExpandWeight and smallExpandSlider; all three write
    /// smallExpandValue.
    /// </summary>
    public void SyncSmallExpandWeight()
    {
        smallExpandValue = seSlider.value;
    }

    public void splitSlider()
    {
        splitValue = sSlider.value;
    }

    public void RefreshBuildCastleWeight()
    {
        buildCastleValue = bcSlider.value;
    }

    /// <summary>
    /// drawValue reaches brush.maxPower and brush.normalPower only through a list builder.
    /// </summary>
    public void SetDrawingPowerA()
    {
        drawValue = drawSlider.value;
    }

    public void drawingSlider()
    {
        drawValue = drawSlider.value;
    }

    /// <summary>
    /// The weights and brush power come from the same fields as in ApplyFirstCardSet; only the name
    /// lookups differ.
    /// </summary>
    public void ApplySecondCardSet()
    {
        card.allCards.Clear();
        card.allCards.Add(new Card { cardName = TextLookup.m(), weight = largeExpandValue });
        card.allCards.Add(new Card { cardName = TextLookup.n(), weight = mediumExpandValue });
        card.allCards.Add(new Card { cardName = TextLookup.o(), weight = smallExpandValue });
        card.allCards.Add(new Card { cardName = TextLookup.p(), weight = splitValue });
        card.allCards.Add(new Card { cardName = TextLookup.q(), weight = smallSplitValue });
        card.allCards.Add(new Card { cardName = TextLookup.r(), weight = unionValue });
        card.allCards.Add(new Card { cardName = TextLookup.s(), weight = newNationValue });
        card.allCards.Add(new Card { cardName = TextLookup.t(), weight = newLeaderValue });
        card.allCards.Add(new Card { cardName = TextLookup.u(), weight = buildCastleValue });
        brush.maxPower = drawValue;
        brush.normalPower = drawValue;
        Escape.hitEscape = false;
    }

    public void newNationSlider()
    {
        newNationValue = nnSlider.value;
    }

    public void buildCastleSlider()
    {
        buildCastleValue = bcSlider.value;
    }

    public void mediumExpandSlider()
    {
        mediumExpandValue = meSlider.value;
    }

    public void SetSmallSplitWeightA()
    {
        smallSplitValue = ssSlider.value;
    }

    public void unionSlider()
    {
        unionValue = uSlider.value;
    }

    public void SetNewNationWeightA()
    {
        newNationValue = nnSlider.value;
    }

    public void SetUnionWeightA()
    {
        unionValue = uSlider.value;
    }

    /// <summary>
    /// Puts the scrollbar at its maximum value of 1 when the component starts.
    /// </summary>
    private void Start()
    {
        scroll.value = 1;
    }

    public void smallExpandSlider()
    {
        smallExpandValue = seSlider.value;
    }

    public void SetDrawingPowerB()
    {
        drawValue = drawSlider.value;
    }

    public void smallSplitSlider()
    {
        smallSplitValue = ssSlider.value;
    }

    public void newLeaderSlider()
    {
        newLeaderValue = nlSlider.value;
    }

    public void SetNewNationWeightB()
    {
        newNationValue = nnSlider.value;
    }

    public void SetMediumExpandWeight()
    {
        mediumExpandValue = meSlider.value;
    }

    public void SetSplitWeightA()
    {
        splitValue = sSlider.value;
    }

    /// <summary>
    /// This is the same rebuild as the other list builders, with the names taken from TextLookup.v
    /// through TextLookup.bd.
    /// </summary>
    public void confirmWeights()
    {
        card.allCards.Clear();
        card.allCards.Add(new Card { cardName = TextLookup.v(), weight = largeExpandValue });
        card.allCards.Add(new Card { cardName = TextLookup.w(), weight = mediumExpandValue });
        card.allCards.Add(new Card { cardName = TextLookup.x(), weight = smallExpandValue });
        card.allCards.Add(new Card { cardName = TextLookup.y(), weight = splitValue });
        card.allCards.Add(new Card { cardName = TextLookup.z(), weight = smallSplitValue });
        card.allCards.Add(new Card { cardName = TextLookup.ba(), weight = unionValue });
        card.allCards.Add(new Card { cardName = TextLookup.bb(), weight = newNationValue });
        card.allCards.Add(new Card { cardName = TextLookup.bc(), weight = newLeaderValue });
        card.allCards.Add(new Card { cardName = TextLookup.bd(), weight = buildCastleValue });
        brush.maxPower = drawValue;
        brush.normalPower = drawValue;
        Escape.hitEscape = false;
    }

    public void SetSplitWeightB()
    {
        splitValue = sSlider.value;
    }

    /// <summary>
    /// This is the only setter of largeExpandValue, so the value stays at its default of 4 until
    /// this method runs.
    /// </summary>
    public void largeExpandSlider()
    {
        largeExpandValue = leSlider.value;
    }

    public void SyncBuildCastleWeight()
    {
        buildCastleValue = bcSlider.value;
    }

    public void ReadBuildCastleWeight()
    {
        buildCastleValue = bcSlider.value;
    }

    /// <summary>
    /// In every builder the cards are added in the same order: large, medium and small expand,
    /// split, small split, union, new nation, new leader, build castle.
    /// </summary>
    public void ApplyThirdCardSet()
    {
        card.allCards.Clear();
        card.allCards.Add(new Card { cardName = TextLookup.be(), weight = largeExpandValue });
        card.allCards.Add(new Card { cardName = TextLookup.bf(), weight = mediumExpandValue });
        card.allCards.Add(new Card { cardName = TextLookup.bg(), weight = smallExpandValue });
        card.allCards.Add(new Card { cardName = TextLookup.bh(), weight = splitValue });
        card.allCards.Add(new Card { cardName = TextLookup.bi(), weight = smallSplitValue });
        card.allCards.Add(new Card { cardName = TextLookup.bj(), weight = unionValue });
        card.allCards.Add(new Card { cardName = TextLookup.bk(), weight = newNationValue });
        card.allCards.Add(new Card { cardName = TextLookup.bl(), weight = newLeaderValue });
        card.allCards.Add(new Card { cardName = TextLookup.bm(), weight = buildCastleValue });
        brush.maxPower = drawValue;
        brush.normalPower = drawValue;
        Escape.hitEscape = false;
    }
}

/// <summary>
/// Marked Serializable so Unity can serialize Card values held in fields of serialized objects.
/// </summary>
[System.Serializable]
public class Card
{
    public string cardName;
    public float weight;
}
