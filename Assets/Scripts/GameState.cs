    /*
     * Holds the player's bucks, a four-slot bindle of picked-up rubbish and a half-hour game
     * clock, and drives the bindle and shop panels. Picking up rubbish fills the first empty slot
     * and hides the object. The shop lists the same slots, and selling an item packs the remaining
     * items forward. Opening either panel sets Time.timeScale to zero, which halts the clock
     * because Unity then runs no fixed steps. FixedUpdate restores the configured scale only once
     * both panels are closed.
     */
    using UnityEngine;
    using UnityEngine.UI;
    using TMPro;

    public partial class GameState : MonoBehaviour
    {
        /// <summary>
        /// Static handle through which other components, such as Rubbish pickup and the clock
        /// display, reach the game state.
        /// </summary>
        public static GameState Instance;

        [Header("Player")]
        public int bucks = 0;
        public int rent = 100;
        public int home = 1000;
        public int save = 4000;
        /// <summary>
        /// Slots may be null; the panel loops below index slots 0 to 3 directly, so this array and
        /// the image and text arrays need at least four entries.
        /// </summary>
        public Rubbish[] bindle = new Rubbish[0]; // hold max 4 rubbish

        [Header("Game")]
        public int time = 0; // half-hour steps of a day
        public int day = 0;  // days of the month
        public bool paused = false;

        [Header("Config")]
        public float timeScale = 0.1f;

        [Header("GUI")]
        public GameObject bindleUIElem;
        public Image[] bindleItemImages;
        public GameObject shopUIElem;
        public Image[] shopItemImages;
        public TextMeshProUGUI[] shopItemDescs;

        /// <summary>
        /// Example: time 27 gives Hour24 13, Hour12 1 and Minute 30, so H12Time reads "1:30 PM";
        /// time 0 gives "12:00 AM".
        /// </summary>
        public int Hour24 => Mathf.FloorToInt(time / 2f);
        public int Hour12 => Hour24 == 0 || Hour24 == 12 ? 12 : (Hour24 % 12);
        public int Minute => (time % 2) * 30;

        public string Meridiem => Hour24 >= 12 ? "PM" : "AM";

        public string H12Time => string.Format("{0}:{1:00} {2}", Hour12, Minute, Meridiem);
        public string H24Time => string.Format("{0}:{1:00}", Hour24, Minute);

        /// <summary>
        /// Stores r in the first null slot, parks the object far off-screen and deactivates it;
        /// when no slot is free, the object is left where it is.
        /// </summary>
        public void CollectRubbish(Rubbish r)
        {
            if (!IsBindleFull())
            {
                Debug.Log("picked up rubbish");
                for (int i = 0; i < bindle.Length; i++)
                {
                    if (bindle[i] == null)
                    {
                        bindle[i] = r;
                        r.transform.position = new Vector3(0, 1000, 0);

                        break;
                    }
                }

                r.gameObject.SetActive(false);
            }
            else
            {
                Debug.Log("already full");
            }
        }

        /// <summary>
        /// Requires an item in the slot: puts it back at the player's current position, reactivates
        /// it and empties the slot, leaving a gap that CollectRubbish can fill later.
        /// </summary>
        public void DropRubbish(int index)
        {
            bindle[index].transform.position = FindObjectOfType<PlayerController>().transform.position;
            bindle[index].gameObject.SetActive(true);

            bindle[index] = null;
        }

        /// <summary>
        /// Full means no null slot remains, so a zero-length bindle counts as full.
        /// </summary>
        public bool IsBindleFull() => System.Array.IndexOf(bindle, null) < 0;

        /// <summary>
        /// Advances one half-hour per fixed step; open panels set Time.timeScale to zero, Unity
        /// then runs no fixed steps, and the clock freezes.
        /// </summary>
        void FixedUpdate()
        {
            if (!paused)
            {
                time += 1;

                if (Time.timeScale != timeScale && bindleUIElem.activeSelf == false && shopUIElem.activeSelf == false)
                {
                    Time.timeScale = timeScale;
                }

            }

            // Runs even when paused; step 48 wraps to 0 and starts a new day.
            if (time > 47)
            {
                time %= 48;
                OnNextDay();
            }
        }

        void OnNextDay()
        {
            day++;
        }

        /// <summary>
        /// A null sprite makes the image fully transparent, so an empty slot shows nothing.
        /// </summary>
        void SetSprite(Image target, Sprite src)
        {
            target.sprite = src;
            target.color = src == null ? new Color(0, 0, 0, 0) : new Color(1, 1, 1, 1);
        }

        /// <summary>
        /// Opening freezes time and fills each slot image, using the animator's idle first frame
        /// when one exists; closing stops the animators and blanks empty slots, leaving filled
        /// images as they were.
        /// </summary>
        public void ToggleBindle()
        {
            bindleUIElem.SetActive(!bindleUIElem.activeSelf);
            Time.timeScale = bindleUIElem.activeSelf ? 0f : timeScale;

            for (int i = 0; i < 4; i++)
            {
                if (bindleUIElem.activeSelf)
                {
                    if (bindle[i] != null)
                    {
                        var sa = bindle[i].GetComponent<SpriteAnimator>();

                        if (sa == null)
                        {
                            SetSprite(bindleItemImages[i], bindle[i].sprite);
                        }
                        else
                        {
                            sa.Play("idle");
                            bindleItemImages[i].sprite = sa.CurrentFrame;
                            bindleItemImages[i].color = new Color(1, 1, 1, 1);
                        }
                    }
                    else
                        SetSprite(bindleItemImages[i], null);
                }
                else
                {
                    if (bindle[i] != null)
                    {
                        var sa = bindle[i].GetComponent<SpriteAnimator>();
                        if (sa != null)
                            sa.Stop();
                    }
                    else
                        SetSprite(bindleItemImages[i], null);
                }
            }
        }

        /// <summary>
        /// Also hides the bindle panel; each filled slot shows its name followed by a text such as
        /// " (12 bucks)", and empty slots get a blank image and text.
        /// </summary>
        public void ToggleShop()
        {
            shopUIElem.SetActive(!shopUIElem.activeSelf);
            Time.timeScale = shopUIElem.activeSelf ? 0f : timeScale;
            bindleUIElem.SetActive(false);

            for (int i = 0; i < 4; i++)
            {
                if (bindle[i] != null)
                {
                    shopItemDescs[i].text = bindle[i].name + " (" + bindle[i].value + " bucks)";

                    var sa = bindle[i].GetComponent<SpriteAnimator>();

                    if (sa == null)
                    {
                        SetSprite(shopItemImages[i], bindle[i].sprite);
                    }
                    else
                    {
                        sa.Play("idle");
                        shopItemImages[i].sprite = sa.CurrentFrame;
                        shopItemImages[i].color = new Color(1, 1, 1, 1);
                    }
                }
                else
                {
                    SetSprite(shopItemImages[i], null);
                    shopItemDescs[i].text = "";
                }
            }
        }

        /// <summary>
        /// Pays the slot's value, then swaps the emptied slot toward the end, so selling slot 1 of
        /// [A,B,C,D] gives [A,C,D,null].
        /// </summary>
        public void SellItem(int index)
        {
            bucks += bindle[index].value;
            bindle[index] = null;

            for (int i = index; i < bindle.Length - 1; i++)
            {
                Rubbish t = bindle[i + 1];
                bindle[i + 1] = bindle[i];
                bindle[i] = t;
            }

            // With the shop open, closing and then reopening it redraws its slots from the packed
            // bindle.
            ToggleShop();
            ToggleShop();
        }
    }
