/*
 * Drives three horizontal snap carousels: Scroll, ScrollShop and ScrollSwitch. Start lays out
 * their child transforms at even spacing. It hides locked characters and, when the NoADS pref is
 * 1, the first shop item. It then builds a table of content offsets for each carousel, one per
 * visible item. Update lets the first touch drag one carousel, chosen by Sides and by whether
 * ScrollShop is active in the hierarchy; on release it picks a target index from the drop
 * position, biased in the swipe direction. Every carousel not being dragged eases toward its
 * target offset, which the arrow buttons also step, so each EndNumberPositions index must stay
 * inside its step table.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;


public class ScrollToButton : MonoBehaviour
{
    public Transform Scroll, ScrollShop, ScrollSwitch;
    /// <summary>
    /// PositionsX/PositionsY hold item slot positions (start plus spacing times slot).
    /// PositionsStep hold the negated offsets that bring slot i to where slot 0 was, so spacing 400
    /// gives 0, -400, -800.
    /// </summary>
    public float[] PositionsXScroll, PositionsYShop, PositionsStepScroll, PositionsStepShop, PositionsYSwitch, PositionsStepSwitch;
    public Transform[] TrScroll, TrShop, TrSwitch;
    public bool Sides;
    /// <summary>
    /// Otstup is the spacing between slots and Nachalo the first slot's position, per carousel,
    /// both along local x.
    /// </summary>
    public float OtstupScroll, OtstupShop, NachaloScroll, NachaloShop, OtstupSwitch, NachaloSwitch;
    /// <summary>
    /// Per-drag touch x samples: x/y/z is the latest, xx/yy/zz the previous frame's, xxxx/yyyy/zzzz
    /// the touch-down x; EndPosScroll/Shop/Switch hold the best distance in the release search.
    /// </summary>
    private float x, xx, y, yy, EndPosScroll, EndPosShop, xxxx, yyyy, z, zz, zzzz, EndPosSwitch;
    /// <summary>
    /// True while that carousel is being dragged; this suspends its snapping in Update and keeps
    /// its touches tracked below the bottom quarter until release.
    /// </summary>
    public bool ActScroll, ActShop, ActSwitch;
    /// <summary>
    /// Index into the matching PositionsStep array that each carousel snaps to; it must stay below
    /// that array's length.
    /// </summary>
    public int EndNumberPositionsScroll, EndNumberPositionsShop, EndNumberPositionsSwitch;
    /// <summary>
    /// StartPos holds the x where the drag began, EndPos the last moved x, and Nadbavka the
    /// directional bias applied at release.
    /// </summary>
    private float EndPosX, EndPosZ, EndPosY, StartPosX, StartPosZ, StartPosY, NadbavkaX, NadbavkaY, NadbavkaZ;
    public GameObject[] GOScroll;
    /// <summary>
    /// Number of locked characters among UnlockPers1 to UnlockPers3; the scroll has that many fewer
    /// slots.
    /// </summary>
    private int Kol;
    void Start()
    {
        //Закрытие личности
        for (int i = 1; i < 4; i++)
        {
            // Any value but 1, including an unset key (read as 0), counts as locked.
            if (PlayerPrefs.GetInt("UnlockPers" + i.ToString()) != 1)
            {
                Kol++;
            }
        }
        //Массив позиций
        PositionsXScroll = new float[TrScroll.Length - Kol];
        for (int i = 0; i < TrScroll.Length - Kol; i++)
        {
            PositionsXScroll[i] = NachaloScroll + OtstupScroll * i;
        }
        //Пставляем 
        int Number1 = 0;
        int Number2 = 0;
        // Number1 walks every item and Number2 is the next free slot; a hidden item undoes the
        // slot increment so the next visible item takes its place. Example with five items and
        // UnlockPers2 locked: items 0, 1, 3 and 4 go to slots 0, 1, 2 and 3.
        while (Number1 < TrScroll.Length)
        {
            // Only items 1 to 3 can be locked; item 0 and items from 4 on are always placed.
            if (Number1 > 0 && Number1 < 4)
            {
                if (PlayerPrefs.GetInt("UnlockPers" + Number1.ToString()) == 1)
                {
                    TrScroll[Number1].localPosition = new Vector2(PositionsXScroll[Number2], TrScroll[Number2].localPosition.y);
                    Number1++;
                }
                else
                {
                    GOScroll[Number1].SetActive(false);
                    Number1++;
                    Number2--;

                }
            }
            else
            {
                TrScroll[Number1].localPosition = new Vector2(PositionsXScroll[Number2], TrScroll[Number2].localPosition.y);
                Number1++;
            }
            Number2++;
        }
        //Создаем массив лерп позиций Scroll
        PositionsStepScroll = new float[TrScroll.Length - Kol];
        for (int i = 0; i < PositionsStepScroll.Length; i++)
        {
            PositionsStepScroll[i] = i * OtstupScroll;
            PositionsStepScroll[i] = -PositionsStepScroll[i];
        }
        // While ads are not removed, every shop item is shown and placed in order; otherwise item
        // 0 is hidden and the rest shift down one slot.
        if (PlayerPrefs.GetInt("NoADS") != 1)
        {
            //Создаем массив позиций Shop
            PositionsYShop = new float[TrShop.Length];
            for (int i = 0; i < TrShop.Length; i++)
            {
                PositionsYShop[i] = NachaloShop + OtstupShop * i;
            }
            //Пставляем по массиву TrShop
            for (int i = 0; i < TrShop.Length; i++)
            {
                // Shop and switch items take their slot on local x, with local y fixed at -24.
                TrShop[i].localPosition = new Vector2(PositionsYShop[i], -24);
            }
            //Создаем массив лерп позиций Shop
            PositionsStepShop = new float[TrShop.Length];
            for (int i = 0; i < PositionsStepShop.Length; i++)
            {
                PositionsStepShop[i] = i * OtstupShop;
                PositionsStepShop[i] = -PositionsStepShop[i];
            }
        }
        else
        {
            TrShop[0].gameObject.SetActive(false);
            //Создаем массив позиций Shop
            PositionsYShop = new float[TrShop.Length];
            for (int i = 0; i < TrShop.Length; i++)
            {
                PositionsYShop[i] = NachaloShop + OtstupShop * i;
            }
            //Пставляем по массиву TrShop
            for (int i = 0; i < TrShop.Length - 1; i++)
            {
                TrShop[i + 1].localPosition = new Vector2(PositionsYShop[i], -24);
            }
            //Создаем массив лерп позиций Shop
            PositionsStepShop = new float[TrShop.Length - 1];
            for (int i = 0; i < PositionsStepShop.Length; i++)
            {
                PositionsStepShop[i] = i * OtstupShop;
                PositionsStepShop[i] = -PositionsStepShop[i];
            }
        }

        //Создаем массив позиций Switch
        PositionsYSwitch = new float[TrSwitch.Length];
        for (int i = 0; i < TrSwitch.Length; i++)
        {
            PositionsYSwitch[i] = NachaloSwitch + OtstupSwitch * i;
        }
        //Пставляем по массиву TrSwitch
        for (int i = 0; i < TrSwitch.Length; i++)
        {
            TrSwitch[i].localPosition = new Vector2(PositionsYSwitch[i], -24);
        }
        //Создаем массив лерп позиций Switch
        PositionsStepSwitch = new float[TrSwitch.Length];
        for (int i = 0; i < PositionsStepSwitch.Length; i++)
        {
            PositionsStepSwitch[i] = i * OtstupSwitch;
            PositionsStepSwitch[i] = -PositionsStepSwitch[i];
        }
    }
    /// <summary>
    /// Applies Start's NoADS shop layout at runtime. It then clamps the shop target so it still
    /// indexes the shorter step table, which Update reads every frame.
    /// </summary>
    public void UbrButBuyADS()
    {
        //Первый трансформ Shop выключается
        TrShop[0].gameObject.SetActive(false);
        //Создаем массив позиций Shop
        PositionsYShop = new float[TrShop.Length];
        for (int i = 0; i < TrShop.Length; i++)
        {
            PositionsYShop[i] = NachaloShop + OtstupShop * i;
        }
        //Пставляем по массиву TrShop
        for (int i = 0; i < TrShop.Length - 1; i++)
        {
            TrShop[i + 1].localPosition = new Vector2(PositionsYShop[i], -24);
        }
        //Создаем массив лерп позиций Shop
        PositionsStepShop = new float[TrShop.Length - 1];
        for (int i = 0; i < PositionsStepShop.Length; i++)
        {
            PositionsStepShop[i] = i * OtstupShop;
            PositionsStepShop[i] = -PositionsStepShop[i];
        }
        EndNumberPositionsShop = Mathf.Clamp(EndNumberPositionsShop, 0, PositionsStepShop.Length - 1);
    }
    /// <summary>
    /// Flips which carousel swipes and arrow buttons drive: false for Scroll, true for ScrollShop
    /// or, when that is inactive in the hierarchy, ScrollSwitch.
    /// </summary>
    public void UpBool()
    {
        if (!Sides)
        {
            Sides = true;
        }
        else
        {
            Sides = false;
        }
    }
    public void Deact()
    {
        Sides = false;
    }
    public void Act()
    {
        Sides = true;
    }
    /// <summary>
    /// Ends a shop drag from outside, so Update resumes snapping ScrollShop to its target.
    /// </summary>
    public void DeactActShop()
    {
        ActShop = false;
    }
    //Кнопки со стрелочкаим влево и вправо
    public void Lefts()
    {
        // A button press moves only the carousel that swipes drive (see UpBool), and nothing when
        // that carousel is already at its end.
        if (!Sides && EndNumberPositionsScroll > 0)
        {
            EndNumberPositionsScroll--;
        }
        else
        if (Sides && EndNumberPositionsShop > 0 && ScrollShop.gameObject.activeInHierarchy)
        {
            EndNumberPositionsShop--;
        }
        else
        if (Sides && !ScrollShop.gameObject.activeInHierarchy && EndNumberPositionsSwitch > 0)
        {
            EndNumberPositionsSwitch--;
        }
    }
    public void Rights()
    {
        // The +1 bound keeps the index below the step table's length.
        if (!Sides && EndNumberPositionsScroll + 1 < PositionsStepScroll.Length)
        {
            EndNumberPositionsScroll++;
        }
        else
        if (Sides && EndNumberPositionsShop + 1 < PositionsStepShop.Length && ScrollShop.gameObject.activeInHierarchy)
        {
            EndNumberPositionsShop++;
        }
        else
        if (Sides && !ScrollShop.gameObject.activeInHierarchy && EndNumberPositionsSwitch + 1 < PositionsStepSwitch.Length)
        {
            EndNumberPositionsSwitch++;
        }
    }
    void Update()
    {
        // Only the first finger's touches above the bottom quarter of the screen start swipes, leaving
        // the lower buttons usable; a swipe once started ends wherever the finger ends or is cancelled.
        if (Input.touchCount > 0)
        {
            // Screen.height / 4 is integer division, so on a 1001-pixel-high screen the cut-off is
            // 250.
            if (Input.GetTouch(0).position.y > Screen.height / 4 || ActScroll || ActShop || ActSwitch)
            {
                if (!Sides)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        // Start, previous and current samples all begin at the touch-down x, so a
                        // touch with no Moved phase measures zero distance and keeps its current
                        // item.
                        x = Input.GetTouch(0).position.x;
                        xx = Input.GetTouch(0).position.x;
                        xxxx = Input.GetTouch(0).position.x;
                        StartPosX = Input.GetTouch(0).position.x;
                        ActScroll = true;

                    }
                    if (Input.GetTouch(0).phase == TouchPhase.Moved && ActScroll == true)
                    {
                        x = Input.GetTouch(0).position.x;
                        // Each moved frame aims three times the finger's x change ahead and the
                        // Lerp covers 10*deltaTime of that. At 60 fps a 10-pixel move shifts the
                        // content by 5 units, so it trails the finger. Assigning a Vector2 sets
                        // local z to 0.
                        Scroll.localPosition = Vector2.Lerp(Scroll.localPosition, new Vector2(Scroll.localPosition.x + (x - xx) * 3, Scroll.localPosition.y), 10 * Time.deltaTime);
                        xx = Input.GetTouch(0).position.x;
                        EndPosX = Input.GetTouch(0).position.x;
                    }
                    // A cancelled touch is handled like a release.
                    if ((Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) && ActScroll)
                    {
                        
                        ActScroll = false;
                        // Starting best distance for the nearest-step search; a step farther than
                        // 10000 units from the drop point is never chosen.
                        EndPosScroll = 10000;
                        // Drags of 5 pixels or less count as taps; the target index stays
                        // unchanged and the carousel snaps back.
                        if (Mathf.Abs(xxxx - x) > 5)
                        {
                            // A rightward drag shifts the drop point by +250 toward earlier items
                            // and a leftward one by -250 toward later ones, so a short swipe still
                            // changes item. Example with steps 0, -400, -800: after a leftward
                            // release at -450, -700 is nearest -800, giving index 2.
                            if (StartPosX < EndPosX)
                            {
                                NadbavkaX = 250;
                            }
                            else
                            {
                                NadbavkaX = -250;
                            }
                            // Covers TrScroll.Length - Kol entries, the length of
                            // PositionsStepScroll; on a tie the strict < keeps the lower index.
                            for (int i = 0; i < TrScroll.Length - Kol; i++)
                            {
                                if (Mathf.Abs((Scroll.localPosition.x + NadbavkaX) - PositionsStepScroll[i]) < EndPosScroll)
                                {
                                    
                                    EndPosScroll = Mathf.Abs((Scroll.localPosition.x + NadbavkaX) - PositionsStepScroll[i]);
                                    EndNumberPositionsScroll = i;
                                }
                            }
                        }
                    }
                }
                else if(ScrollShop.gameObject.activeInHierarchy)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        y = Input.GetTouch(0).position.x;
                        yy = Input.GetTouch(0).position.x;
                        yyyy = Input.GetTouch(0).position.x;
                        StartPosY = Input.GetTouch(0).position.x;
                        ActShop = true;
                    }
                    if (Input.GetTouch(0).phase == TouchPhase.Moved && ActShop == true)
                    {
                        y = Input.GetTouch(0).position.x;
                        ScrollShop.localPosition = Vector2.Lerp(ScrollShop.localPosition, new Vector2(ScrollShop.localPosition.x + (y - yy) * 3, ScrollShop.localPosition.y), 10 * Time.deltaTime);
                        yy = Input.GetTouch(0).position.x;
                        EndPosY = Input.GetTouch(0).position.x;
                    }
                    if ((Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) && ActShop)
                    {
                        // Also clears ActScroll, so Scroll resumes snapping even if its own drag
                        // never saw a release.
                        ActScroll = false;
                        ActShop = false;
                        EndPosShop = 10000;
                        if (Mathf.Abs(yyyy - y) > 5)
                        {
                            // Same bias as Scroll but 300 units, applied to the steps instead:
                            // subtracting -300 from each step equals adding 300 to the drop point.
                            if (StartPosY < EndPosY)
                            {
                                NadbavkaY = -300;
                            }
                            else
                            {
                                NadbavkaY = 300;
                            }
                            for (int i = 0; i < PositionsStepShop.Length; i++)
                            {
                                if (Mathf.Abs((ScrollShop.localPosition.x) - (PositionsStepShop[i] + NadbavkaY)) < EndPosShop)
                                {
                                    EndPosShop = Mathf.Abs((ScrollShop.localPosition.x)- (PositionsStepShop[i] + NadbavkaY));
                                    EndNumberPositionsShop = i;
                                }
                            }
                        }
                    }
                }
                else 
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        z = Input.GetTouch(0).position.x;
                        zz = Input.GetTouch(0).position.x;
                        zzzz = Input.GetTouch(0).position.x;
                        StartPosZ = Input.GetTouch(0).position.x;
                        ActSwitch = true;
                    }
                    if (Input.GetTouch(0).phase == TouchPhase.Moved && ActSwitch == true)
                    {
                        z = Input.GetTouch(0).position.x;
                        ScrollSwitch.localPosition = Vector2.Lerp(ScrollSwitch.localPosition, new Vector2(ScrollSwitch.localPosition.x + (z - zz) * 3, ScrollSwitch.localPosition.y), 10 * Time.deltaTime);
                        zz = Input.GetTouch(0).position.x;
                        EndPosZ = Input.GetTouch(0).position.x;
                    }
                    if ((Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) && ActSwitch)
                    {
                        ActSwitch = false;
                        ActSwitch = false;
                        EndPosSwitch = 10000;
                        if (Mathf.Abs(zzzz - z) > 5)
                        {
                            // Mirrors the shop rule: a rightward drag favours earlier switch items
                            // by 300 units.
                            if (StartPosZ < EndPosZ)
                            {
                                NadbavkaZ = -300;
                            }
                            else
                            {
                                NadbavkaZ = 300;
                            }
                            for (int i = 0; i < TrSwitch.Length; i++)
                            {
                                if (Mathf.Abs((ScrollSwitch.localPosition.x) - (PositionsStepSwitch[i] + NadbavkaZ)) < EndPosSwitch)
                                {
                                    EndPosSwitch = Mathf.Abs((ScrollSwitch.localPosition.x) - (PositionsStepSwitch[i] + NadbavkaZ));
                                    EndNumberPositionsSwitch = i;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Each carousel not being dragged covers 10*deltaTime of the gap to its target each frame,
        // about a sixth at 60 fps. Lerp clamps that factor at 1, so at 10 fps or below it jumps
        // straight there.
        if (!ActScroll)
        {
            Scroll.localPosition = Vector2.Lerp(Scroll.localPosition, new Vector2(PositionsStepScroll[EndNumberPositionsScroll], Scroll.localPosition.y), 10 * Time.deltaTime);
        }
        if (!ActShop)
        {
            // Indexes PositionsStepShop directly, so EndNumberPositionsShop has to be clamped
            // whenever that table shrinks, as UbrButBuyADS does.
            ScrollShop.localPosition = Vector2.Lerp(ScrollShop.localPosition, new Vector2(PositionsStepShop[EndNumberPositionsShop], ScrollShop.localPosition.y), 10 * Time.deltaTime);
        }
        if (!ActSwitch)
        {
            ScrollSwitch.localPosition = Vector2.Lerp(ScrollSwitch.localPosition, new Vector2(PositionsStepSwitch[EndNumberPositionsSwitch], ScrollSwitch.localPosition.y), 10 * Time.deltaTime);
        }
    }
}
