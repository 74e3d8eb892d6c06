// The host's part that Unity's scene files play: builds the game's four scenes in code, with the
// objects, components and Inspector values the scripts use. Art is named placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Indexed by level number: icon i takes levelNames[i] as its levelName and levelNames[i] +
    /// "_icon" as its picture art, so the array needs an entry for each of the 26 icons that
    /// BuildLevelSelect makes.
    /// </summary>
    static readonly string[] levelNames = { "flower", "penguin", "dinosaur", "earth", "wasp", "parrot", "butterfly",
        "ironman", "peppa", "angrybird", "piplup", "princess", "bart", "witch", "christmastree", "bacteria", "fish",
        "guineapig", "hellokitty", "medal", "mickey", "owl", "ring", "santa", "scooby", "superman" };

    // Splodge recipes in colours order; BLACK needs nothing.
    static readonly colours[][] recipes = {
        new[] { colours.RED }, new[] { colours.BLUE }, new[] { colours.YELLOW }, new[] { colours.YELLOW, colours.BLUE },
        new[] { colours.RED, colours.YELLOW }, new[] { colours.RED, colours.BLUE }, new[] { colours.RED, colours.GREEN },
        new[] { colours.RED, colours.WHITE }, new[] { colours.WHITE, colours.BLACK },
        new[] { colours.RED, colours.BLUE, colours.YELLOW }, new colours[0] };

    // The scene's click sound, played by each of its UI buttons.
    static Action clickSound;

    /// <summary>
    /// Each name is the key that Engine.Load looks up, and a name with no builder only prints that
    /// the scene couldn't be loaded. Registering a name again replaces its builder, so Host.Start
    /// can call this on every restart.
    /// </summary>
    public static void Register()
    {
        Engine.Register("Start", BuildStart);
        Engine.Register("Main Menu", BuildMainMenu);
        Engine.Register("Level Select", BuildLevelSelect);
        Engine.Register("Play", BuildPlay);
    }

    /// <summary>
    /// The parent is attached before the position is set, so x and y are local to the parent, or
    /// world values when there is none. Passing active false makes the object inactive from the
    /// start, as with the dialogues and the Prefabs holder.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The setter runs straight after AddComponent. During a scene build, Engine.Load holds back
    /// Awake and OnEnable until the whole build ends, so every field set here is in place before
    /// the script first runs.
    /// </summary>
    static T Add<T>(GameObject g, Action<T> set = null) where T : Component, new()
    {
        var c = g.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// These are named sprites with nothing else in them. A null name gives no sprite, and
    /// Host.Look prints such an object without art.
    /// </summary>
    static Sprite Art(string name) => name == null ? null : new Sprite { name = name };
    /// <summary>
    /// With enabled false the sprite is still assigned but hidden. The splodges' hint and outline
    /// and the sketch pieces start this way.
    /// </summary>
    static SpriteRenderer Sprite(GameObject g, string art, bool enabled = true) => Add<SpriteRenderer>(g, r => { r.sprite = Art(art); r.enabled = enabled; });
    static Image Picture(GameObject g, string art) => Add<Image>(g, i => i.sprite = Art(art));
    static GameObject Shown(string name, GameObject parent, float x, float y, string art, bool active = true)
    {
        var g = Obj(name, parent, x, y, active);
        Sprite(g, art);
        return g;
    }

    /// <summary>
    /// The art name is the lower-cased object name, so "BuyYes" shows "buyyes". The click-sound
    /// listener is added before the action, so it runs first. It is whatever the latest ClickSound
    /// call stored, which is why each builder calls ClickSound before making its buttons.
    /// </summary>
    static GameObject UiButton(string name, GameObject parent, float x, float y, Action action)
    {
        var g = Obj(name, parent, x, y);
        Picture(g, name.ToLower());
        var button = g.AddComponent<Button>();
        button.onClick.AddListener(clickSound);
        button.onClick.AddListener(action);
        return g;
    }

    /// <summary>
    /// The lambda reads c when the button is clicked, not when it is built. c is still null while
    /// Add runs the setter and is assigned once Add returns, so action(c) gets the component. The
    /// component is added after the Button and its Image, so a setter can fetch that Image with
    /// GetComponent.
    /// </summary>
    static T UiButton<T>(string name, GameObject parent, float x, float y, Func<T, Action> action, Action<T> set = null) where T : Component, new()
    {
        T c = null;
        c = Add(UiButton(name, parent, x, y, () => action(c)()), set);
        return c;
    }

    /// <summary>
    /// The AudioSource goes on the manager's own object, and set hands it and a clip named click to
    /// the manager's fields. clickSound is static, so it keeps the previous scene's sound until the
    /// next build calls this.
    /// </summary>
    static void ClickSound(GameObject g, Action<AudioSource, AudioClip> set, Action play)
    {
        set(g.AddComponent<AudioSource>(), new AudioClip { name = "click" });
        clickSound = play;
    }

    static void SoundButton()
    {
        UiButton<ButtonActionSound>("Sound", null, 560, 300, s => s.CycleSoundStates, s =>
        {
            s.image = s.GetComponent<Image>();
            (s.mute, s.FX1, s.FX2, s.music) = (Art("mute"), Art("fx1"), Art("fx2"), Art("music"));
        });
    }

    /// <summary>
    /// Gives DataManager its starting values for 26 levels: levelLockedStatus is true for every
    /// index except 0, star counts start at zero, hints are on and volume is 3. This scene makes no
    /// UI buttons, so it never calls ClickSound.
    /// </summary>
    static void BuildStart()
    {
        Obj("AppManager").AddComponent<AppManager>();
        Add<DataManager>(Obj("DataManager"), d =>
        {
            d.levelLockedStatus = Enumerable.Range(0, 26).Select(i => i != 0).ToArray();
            d.levelStarsEarned = new int[26];
            d.hintsOn = true;
            d.volume = 3;
        });
        Obj("MyGoogleIAPManager").AddComponent<MyGoogleIAPManager>();
    }

    /// <summary>
    /// The buttons go into two groups. notBought holds the animated Free and Paid buttons, and
    /// bought holds the FreePics and PaidPics scene buttons at the same x positions, -300 and 300.
    /// </summary>
    static void BuildMainMenu()
    {
        var menu = Add<MainMenu>(Obj("MainMenu"));
        ClickSound(menu.gameObject, (s, c) => (menu.ButtonClickSoundSource, menu.ButtonClickSoundClip) = (s, c), menu.PlayButtonClickSound);
        menu.notBought = Obj("NotBought");
        menu.bought = Obj("Bought");
        foreach (var (label, x) in new[] { ("Free", -300f), ("Paid", 300f) })
        {
            // ButtonAnimation puts the button back at its holder's origin.
            var button = Shown(label, Obj(label + "Holder", menu.notBought, x), 0, 0, label.ToLower());
            Add<MainMenuButton>(button, b => (b.freeOrPaid, b.glowing, b.not_glowing, b.mainMenu) = (label, Art(label.ToLower() + "_glowing"), Art(label.ToLower()), menu));
            button.AddComponent<ButtonAnimation>();
            button.AddComponent<Animation>();
            // Engine.MouseMessages raycasts at the touch and sends OnMouseDown to the object that
            // owns the collider it hits. Without this collider the button gets no touches.
            Add<CircleCollider2D>(button, c => c.radius = 120);
        }
        UiButton<ButtonLoadsScene>("FreePics", menu.bought, -300, 0, b => b.LoadFreeScene);
        UiButton<ButtonLoadsScene>("PaidPics", menu.bought, 300, 0, b => b.LoadPaidScene);
        SoundButton();
    }

    static void BuildLevelSelect()
    {
        var manager = Add<LevelSelectManager>(Obj("LevelSelectManager"));
        ClickSound(manager.gameObject, (s, c) => (manager.ButtonClickSoundSource, manager.ButtonClickSoundClip) = (s, c), manager.PlayButtonClickSound);
        var background = Shown("Background", null, 0, 0, "background");
        var levels = Obj("Levels");
        (manager.levels, manager.background) = (levels, background);
        // The icons form two pages of 13, 1280 apart. slot is the place on the page: five to a
        // row, 200 apart starting at x -400, with rows 200 apart going down from y 250. For level
        // 7, slot is 7, x = 2*200 - 400 = 0 and y = 250 - 200 = 50. Level 20 has the same slot, so
        // it sits at the same spot shifted by 1280, at x 1280.
        for (int i = 0; i < 26; i++)
        {
            int number = i, slot = i % 13;
            UiButton<LevelIcon>("Level" + i, levels, i / 13 * 1280 + slot % 5 * 200 - 400, 250 - slot / 5 * 200, l => l.LoadLevel, l =>
            {
                (l.levelNumber, l.levelName, l.graphicBase) = (number, levelNames[number], l.GetComponent<Image>());
                (l.baseLocked, l.baseUnlocked, l.icon_pic_unlocked) = (Art("locked"), Art("unlocked"), Art(levelNames[number] + "_icon"));
                // graphicBase is the button's own Image, whose art starts as the lower-cased
                // object name. The Pic child shows the level picture, and the Stars child, 60
                // below, starts with no sprite.
                l.graphicPic = Picture(Obj("Pic", l.gameObject), levelNames[number] + "_icon");
                l.graphicStars = Picture(Obj("Stars", l.gameObject, 0, -60), null);
                (l.graphic1Star, l.graphic2Stars, l.graphic3Stars) = (Art("1star"), Art("2stars"), Art("3stars"));
            });
        }
        // Find works in the middle of a build because every GameObject joins Engine.objects when
        // it is created. Level13 is the first icon on the second page.
        manager.level13icon = GameObject.Find("Level13");

        // The dialogues start inactive, and their Yes and No buttons are children, so Find and
        // Look miss those buttons until the dialogue is active.
        var buy = Obj("BuyDialogue", null, 0, 0, false);
        Action<ButtonActionBuy> showBuy = b => (b.levels, b.buy) = (levels, buy);
        // x 400 on the first page and 1680 (1280 + 400) on the second give the same spot on each
        // page, both under Levels. The share buttons below take these same two spots, and the
        // manager keeps all four objects in its fields.
        manager.buy_on_free = UiButton("BuyOnFree", levels, 400, -350, b => b.ShowBuyDialogue, showBuy).gameObject;
        manager.buy_on_paid = UiButton("BuyOnPaid", levels, 1680, -350, b => b.ShowBuyDialogue, showBuy).gameObject;
        UiButton<ButtonActionBuyYes>("BuyYes", buy, -150, 0, b => b.BuyPics);
        // This is the same component type as ResetNo, with its dialogue field pointed at the buy
        // dialogue.
        UiButton<ButtonActionResetNo>("BuyNo", buy, 150, 0, b => b.CloseDialogue, b => (b.levels, b.dialogue) = (levels, buy));
        Action<ButtonActionShare> sharePic = s => s.sharepic = new Texture2D { name = "sharepic" };
        manager.share_on_free = UiButton("ShareOnFree", levels, 400, -350, s => s.ShareGame, sharePic).gameObject;
        manager.share_on_paid = UiButton("ShareOnPaid", levels, 1680, -350, s => s.ShareGame, sharePic).gameObject;

        var reset = Obj("ResetDialogue", null, 0, 0, false);
        // This button is only on the second page: x 1080 is 1280 - 200.
        manager.reset_on_paid = UiButton<ButtonActionReset>("Reset", levels, 1080, -350, b => b.ShowResetDialogue, b => (b.levels, b.reset) = (levels, reset)).gameObject;
        UiButton<ButtonActionResetYes>("ResetYes", reset, -150, 0, b => b.ResetStars, b => (b.levels, b.reset) = (levels, reset));
        UiButton<ButtonActionResetNo>("ResetNo", reset, 150, 0, b => b.CloseDialogue, b => (b.levels, b.dialogue) = (levels, reset));

        var hints = Obj("HintsDialogue", null, 0, 0, false);
        var gui = Picture(Obj("HintsGui", hints, 0, 150), "hints_gui");
        // This must be built before HintsYes. Add runs the setter at once, so ButtonImage is
        // already set when the HintsYes setter copies it into its hintsButton field.
        var hintsButton = UiButton<ButtonActionHints>("Hints", levels, 1280, -350, b => b.ShowHintsDialogue, b =>
        {
            (b.levels, b.hints, b.ButtonImage, b.hintsGuiImage) = (levels, hints, b.GetComponent<Image>(), gui);
            (b.star1, b.stars3, b.hintsOn, b.hintsOff) = (Art("1star"), Art("3stars"), Art("hints_on"), Art("hints_off"));
        });
        manager.hints_on_paid = hintsButton.gameObject;
        UiButton<ButtonActionHintsYes>("HintsYes", hints, -150, 0, b => b.ToggleHints, b =>
            (b.levels, b.hints, b.hintsButton, b.hintsButton2Stars, b.hintsButton3Stars) = (levels, hints, hintsButton.ButtonImage, Art("2stars"), Art("3stars")));
        UiButton<ButtonActionHintsNo>("HintsNo", hints, 150, 0, b => b.CloseHintsWindow, b => (b.levels, b.hints) = (levels, hints));

        // Next, Previous and Home have no parent, so they are not inside the Levels or Background
        // objects that their components are given. Each animator's startX matches its button's x,
        // 560 and -560.
        var next = UiButton<ButtonActionLevelsNext>("Next", null, 560, 0, b => b.MoveToPaidLevels, b => (b.levels, b.background) = (levels, background));
        Add<AnimateNextPreviousLevelsButton>(next.gameObject, a => a.startX = 560);
        var previous = UiButton<ButtonActionLevelsPrevious>("Previous", null, -560, 0, b => b.MoveToFreeLevels, b => (b.levels, b.background) = (levels, background));
        Add<AnimateNextPreviousLevelsButton>(previous.gameObject, a => a.startX = -560);
        UiButton<ButtonLoadsScene>("Home", null, -560, 300, b => b.LoadMainMenuScene);
        SoundButton();
    }

    static void BuildPlay()
    {
        var play = Add<PlayManager>(Obj("PlayManager"));
        ClickSound(play.gameObject, (s, c) => (play.ButtonClickSoundSource, play.ButtonClickSoundClip) = (s, c), play.PlayButtonClickSound);
        play.background = Shown("Background", null, 0, 0, "play_background");
        play.palette = Shown("Palette", null, 0, -250, "palette");
        play.paint = Obj("Paint");
        // Each pot name is Paint plus the colour with only its first letter capitalised, so RED
        // gives PaintRed. The pots sit 200 apart at x -200, 0 and 200, and the array keeps them in
        // red, blue, yellow order for PlayManager's three fields.
        var pots = new[] { colours.RED, colours.BLUE, colours.YELLOW }.Select((colour, i) =>
        {
            var pot = Shown("Paint" + colour.ToString()[0] + colour.ToString().Substring(1).ToLower(), play.paint, i * 200 - 200, -380, "pot");
            pot.tag = "PAINT_POT";
            Add<PaintPot>(pot, p => (p.colour, p.playManager) = (colour, play));
            Add<CircleCollider2D>(pot, c => c.radius = 60);
            return pot;
        }).ToArray();
        (play.paintRed, play.paintBlue, play.paintYellow) = (pots[0], pots[1], pots[2]);

        play.splodgesParent = Obj("Splodges");
        // There is one splodge per recipe, and the index i is cast to colours, so the recipes must
        // follow the enum's order from 0. Each recipe is padded with NONE to three colours:
        // YELLOW, BLUE gives mixA YELLOW, mixB BLUE and mixC NONE, and the empty last recipe gives
        // three NONE. With 11 recipes, x runs from -500 to 500 in steps of 100.
        play.splodges = recipes.Select((recipe, i) =>
        {
            var g = Shown("Splodge_" + (colours)i, play.splodgesParent, i * 100 - 500, -120, "splodge");
            g.tag = "SPLODGE";
            var mix = recipe.Concat(Enumerable.Repeat(colours.NONE, 3)).ToArray();
            return Add<Splodge>(g, s =>
            {
                (s.playManager, s.colour, s.mixA, s.mixB, s.mixC, s.Y, s.All) = (play, (colours)i, mix[0], mix[1], mix[2], 1000, 0);
                (s.inside, s.mixed) = (Sprite(Obj("Inside", g), "splodge_inside"), Sprite(Obj("Mixed", g), "splodge_mixed"));
                (s.hint, s.outline) = (Sprite(Obj("Hint", g), "hint", false), Sprite(Obj("Outline", g), "outline", false));
                // The splodge has two colliders. colliderA is a trigger of radius 40, added first,
                // so GetComponent<CircleCollider2D> returns it. colliderB is a solid collider of
                // radius 30.
                s.colliderA = Add<CircleCollider2D>(g, c => (c.radius, c.isTrigger) = (40, true));
                s.colliderB = Add<CircleCollider2D>(g, c => c.radius = 30);
            });
        }).ToArray();

        // Starts off screen and active, so its Start has run before the first drag.
        var droplet = Shown("Droplet", null, -5000, -5000, "droplet");
        play.droplet = Add<Droplet>(droplet, d =>
        {
            (d.playManager, d.particles) = (play, Obj("Particles", droplet).AddComponent<ParticleSystem>());
            (d.face, d.leftHand, d.rightHand) = (Sprite(Obj("Face", droplet), "face_normal"), Sprite(Obj("LeftHand", droplet), "left_hand_normal"), Sprite(Obj("RightHand", droplet), "right_hand_normal"));
            (d.face_normal, d.face_happy, d.face_sad) = (Art("face_normal"), Art("face_happy"), Art("face_sad"));
            (d.left_hand_normal, d.left_hand_thumb_up, d.right_hand_normal, d.right_hand_thumb_down) = (Art("left_hand_normal"), Art("left_hand_thumb_up"), Art("right_hand_normal"), Art("right_hand_thumb_down"));
        });
        Add<CircleCollider2D>(droplet, c => c.radius = 20);
        droplet.AddComponent<Rigidbody2D>();

        var sketch = Shown("Sketch", null, 0, 250, "paper");
        sketch.layer = LayerMask.NameToLayer("SKETCHES");
        Add<CircleCollider2D>(sketch, c => c.radius = 150);
        play.sketch_animation = sketch.AddComponent<Animation>();
        // There are eleven slots, one per colour as with the splodges. Piece i is named after
        // (colours)i and starts hidden with no sprite, and hasSketch and needSketch each have one
        // entry per piece.
        play.sketch = Add<Sketch>(sketch, s =>
        {
            (s.hasSketch, s.needSketch, s.baseSketch) = (new bool[11], new int[11], Sprite(Obj("Base", sketch), null));
            s.sketches = Enumerable.Range(0, 11).Select(i => Sprite(Obj("Piece_" + (colours)i, sketch), null, false)).ToArray();
        });

        // The splash templates sit under an inactive holder, so they never wake. A copy made by
        // Object.Instantiate is unparented, so it is active and gets woken, and Engine.Clone
        // points its dropletsA, dropletsB and dropletsC at the copy's own particle children.
        var prefabs = Obj("Prefabs", null, 0, 0, false);
        GameObject Splash(string name)
        {
            var splash = Obj(name, prefabs);
            ParticleSystem Droplets(string part) => Add<ParticleSystem>(Obj(part, splash), p =>
            {
                p.gameObject.AddComponent<Renderer>();
                Add<ParticleDepthFix>(p.gameObject, f => f.LayerToPutParticles = "");
            });
            Add<ParticlePaintSplash>(splash, s => (s.dropletsA, s.dropletsB, s.dropletsC) = (Droplets("DropletsA"), Droplets("DropletsB"), Droplets("DropletsC")));
            return splash;
        }
        (play.particlePaintSMALL, play.particlePaintMEDIUM, play.particlePaintLARGE) = (Splash("SplashSmall"), Splash("SplashMedium"), Splash("SplashLarge"));

        var success = play.guiSuccess = Obj("Success", null, 0, 0, false);
        play.stars = Obj("Stars", success, 0, 150);
        // Stars 1 to 3 sit at x = i*150 - 300, which is -150, 0 and 150. Each starts on the
        // empty-star art and has its own Sparkles child.
        var stars = Enumerable.Range(1, 3).Select(i => Add<Star>(Shown("Star" + i, play.stars, i * 150 - 300, 0, "star_empty"), s =>
        {
            s.gameObject.AddComponent<Animation>();
            (s.achieved, s.not_achieved, s.stars) = (Art("star"), Art("star_empty"), Obj("Sparkles", s.gameObject));
        })).ToArray();
        (play.star_1, play.star_2, play.star_3) = (stars[0], stars[1], stars[2]);
        play.star1_message = Shown("Star1Message", success, 0, 0, "message_1star");
        play.star2_message = Shown("Star2Message", success, 0, 0, "message_2stars");
        play.star3_message = Shown("Star3Message", success, 0, 0, "message_3stars");
        // Retry uses the plain UiButton and binds play.RetryLevel right away, which works because
        // the PlayManager already exists at this point.
        UiButton("Retry", success, -150, -200, play.RetryLevel);
        UiButton<ButtonLoadsScene>("Levels", success, 150, -200, b => b.LoadLevelSelectBasedOnCurrentLevel);
        // Back sits at the top left, outside Success, in the same spot Home takes in Level Select.
        // It runs the same ButtonLoadsScene method as the Levels button.
        UiButton<ButtonLoadsScene>("Back", null, -560, 300, b => b.LoadLevelSelectBasedOnCurrentLevel);

        play.sign = Shown("Sign", null, 500, 300, "sign_left");
        Add<SortLayer>(play.sign, s => (s.SortingLayer, s.OrderInLayer) = ("UI", 1));
        (play.sign_left, play.sign_right) = (Art("sign_left"), Art("sign_right"));
        play.sign_continue = Shown("SignContinue", play.sign, 0, -60, "sign_continue");
        play.levelCompleteParticles = Obj("LevelCompleteParticles", null, 0, 0, false);
    }
}
