/*
 * Tests gameplay parts one at a time: pick-ups, gem and random spawners, triggers, fractures,
 * collision and footstep sounds, music and particles, and quality-level gates. Hud builds the
 * label and popup controllers and hands a GameGUIController holding them to
 * InteractionController.Instance, so tests can read labels and tips written during gameplay. Cat
 * makes a collider whose layer and tag decide whether a trigger reacts; its default layer 8
 * matches the 1 << 8 masks used throughout. In sends OnTriggerEnter directly, U runs one engine
 * update with the given time, and sound output is checked in Log.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static PrefsKeys;
using static PrefsKeysMain;
using static Xunit.Assert;

public class GameplayTests : SceneTest {
	LabelController L;
	PopupController P;
	GameObject gem;
	/// <summary>
	/// Shared replacement material for Fracture and QualityFollow. Fracture names it "new" so Mats
	/// can show where it landed.
	/// </summary>
	Material nm = new();
	static UILabel T() => Make<UILabel>();
	static Transform N() => new GameObject().transform;
	static void U(float t = 0) => Engine.Update(t);
	static void In(Component t, Collider c) => t.SendMessage("OnTriggerEnter", c);
	static GameObject Off(string n) { var g = new GameObject(n); g.SetActive(false); return g; }
	/// <summary>
	/// Layer 8 by default, which is the layer the player masks in these tests accept.
	/// </summary>
	static Collider Cat(int l = 8, string t = "") => new GameObject { layer = l, tag = t }.AddComponent<BoxCollider>();
	static AnimationSoundSerialized Snd(string n) => new() { clips = new[] { new AudioClip { name = n } } };
	static C Add<C>(Component c) where C : Component => c.gameObject.AddComponent<C>();
	static int Q { set => QualitySettings.SetQualityLevel(value); }

	void Hud() {
		L = Make<LabelController>(l => { l.goldLabel = T(); l.gemsLabel = T(); l.pointsLabel = T(); l.smallLabel = T(); l.bigLabel = T(); l.bigLabelTween = Make<TweenAlpha>(); });
		P = Make<PopupController>(p => { p.tipLabel = T(); p.tipPanel = Panel(); p.tipOkButton = Panel(); });
		InteractionController.Instance.guiController = Make<GameGUIController>(g => g.elements = new() { labelController = L, popupController = P });
	}

	/// <summary>
	/// Both spawn candidates are created inactive, so a test can tell which one was chosen. One
	/// update runs before returning so the spawner has already acted.
	/// </summary>
	static RandomSpawner Sp(Action<RandomSpawner> f) {
		var s = Make<RandomSpawner>(r => { r.objectToSpawn = Off("a"); r.objectToSpawnIfNot = Off("b"); f(r); });
		U(); return s;
	}
	[Fact]
	public void PickUps() {
		Hud(); addGems(5);
		// Only layer 8 counts as the player here, so the layer-3 colliders below must be ignored.
		GameplayResources.Instance.playerLayer = 1 << 8;
		var pf = Off("g"); pf.AddComponent<GoldScript>().value = GoldScript.GoldValue.value50;
		// c[0] is the gold the spawner created from the prefab, found among the spawner's
		// children. c[1] is a gem worth 2.
		Component[] c = { Sp(r => { r.isObjectAPrefab = true; r.objectToSpawn = pf; r.prefsID = "g"; }).GetComponentsInChildren<GoldScript>()[0], Make<GemScript>(x => x.gemValue = 2) };
		foreach (var x in c) In(x, Cat(3));
		U(); True(c[0] && c[1]);
		foreach (var x in c) In(x, Cat());
		// Both pickups are gone. Gold reads 50 from value50, gems 5 + 2 = 7, 2 gems are recorded
		// as collected and one spawn event is recorded for "g".
		U(); Equal((false, "50", "7", 2, 1), (c[0] || c[1], L.goldLabel.text, L.gemsLabel.text, getTotalGemsCollected(0), getSpawnEventCount("g", 0)));
		Matches("gold_sound capped(.|\n)*collectible_2 capped", Log);
	}

	/// <summary>
	/// The n spawn points sit at x = 1..n. The result counts distinct x positions among objects
	/// created during the update, that is, how many points received a gem. The gem template is
	/// shared across calls.
	/// </summary>
	int Gems(float p, float p2, float p3, int n = 4) {
		Make<GemSpawner>(s => {
			s.gemObject = gem ??= Off("gem");
			(s.spawnProbability, s.spawn2Probability, s.spawn3Probability) = (p, p2, p3);
			s.spawnPoints = Enumerable.Range(1, n).Select(i => { var t = N(); t.position = Vector3.one * i; return t; }).ToList();
		});
		int b = Engine.objs.Count;
		U(); return Engine.objs.Skip(b).Select(g => g.transform.position.x).Distinct().Count();
	}
	[Fact]
	public void GemSpawner() {
		// Four points at full probability still yield only 3 gems.
		Equal(3, Gems(1, 1, 1));
		// Zeroing the third probability drops the count to 2. All zero gives none, and with only
		// two points both are used.
		Equal((2, 0, 2), (Gems(1, 1, 0), Gems(0, 0, 0), Gems(1, 1, 1, 2)));
		Application.loadedLevelName = "GoatMapFree";
		// On GoatMapFree the count is expected to depend on the player's gem balance: 0 gems gives
		// a = 0, 5 gives b = 3, 10 gives (1, 0) for the two settings below, and 21 gives 0.
		int a = Gems(1, 1, 1); addGems(5);
		int b = Gems(1, 1, 1);
		addGems(5); var c = (Gems(4, 1, 1), Gems(0, 1, 1));
		addGems(11);
		Equal((0, 3, (1, 0), 0), (a, b, c, Gems(4, 1, 1)));
	}
	[Fact]
	public void Spawner() {
		GameObject a = Off("a"), b = Off("b");
		// Spawners built with f share the prefs id "s" and are saved per level. A used count of 1
		// reaches maxUsedCount.
		Action<RandomSpawner> f = r => { r.saveInPrefs = r.isLevelExclusive = true; r.prefsID = "s"; r.maxUsedCount = 1; r.objectToSpawn = a; r.objectToSpawnIfNot = b; };
		// The first spawner shows the primary object. Its used count then reaches the maximum,
		// which decides what the next spawner with this id shows.
		Sp(f).addUsedCount(1);
		True(a.activeSelf && !b.activeSelf); a.SetActive(false);
		// The timed spawner waits exactly 5 seconds: nothing at 4, and at 5 the secondary object
		// appears because the id's used count is already at its maximum.
		Sp(r => { f(r); r.spawnAfterTime = true; r.isSpawnTimeRandom = false; r.maxSpawnTime = 5; });
		U(4); False(b.activeSelf);
		U(1); True(b.activeSelf && !a.activeSelf);
		var l = Levels.Instance.getActiveLevel();
		bool S(Action<RandomSpawner> k) => Sp(k).HasSpawnedSecondary;
		// The first lambda sets minimumQuality to 1 and, through the comparison,
		// isSpawnQualityDependant to true. Each of the three set-ups is expected to fall back to
		// the secondary object.
		True(S(r => r.isSpawnQualityDependant = (r.minimumQuality = 1) > 0) && S(r => r.spawnChanceFirstTime = 0) && S(r => { f(r); r.maxSpawnCount = 2; r.maxUsedCount = 0; }));
		// The three spawners saved under "s" raised the stored spawn count to 3, while one spawn
		// event is recorded.
		Equal((3, 1), (getSpawnCount("s", 0, l), getSpawnEventCount("s", 0, l)));
	}

	/// <summary>
	/// Every trigger gets a box collider and accepts only layer 8.
	/// </summary>
	static CustomTrigger Trig(string n, Action<CustomTrigger> f) => Make<CustomTrigger>(c => { Add<BoxCollider>(c); c.triggerMask = 1 << 8; f(c); }, n);
	[Fact]
	public void Trigger() {
		Hud();
		var m = Add<MusicPlayer>(Make<AudioSource>());
		var p = Add<ParticleController>(Make<ParticleSystem>());
		Action<CustomTrigger> d = c => c.saveInPrefs = c.isLevelExclusive = true;
		var t = Trig("t", c => {
			d(c);
			var s = Add<PlaySimpleSound>(c);
			(s.sound, s.playOnStart) = (Snd("ding"), false);
			c.textWhenEntered = "Wow"; c.isTagRequired = true; c.tagIfRequired = "Player";
			c.callObject = m.gameObject; c.methodName = "playMusic";
			c.otherObjectsToCall = new() { new() { receiver = p.gameObject, method = "playParticleEffect" } };
			c.playSound = c.reactivateColliderLater = true; c.points = 5;
		});
		// The first collider lacks the required Player tag and the second is on layer 3, outside
		// the mask, so neither fires.
		U(); In(t, Cat()); In(t, Cat(3, "Player"));
		True(L.bigLabel.text == null && t.collider.enabled);
		In(t, Cat(8, "Player"));
		// A valid entry shows the text and 5 points, calls playMusic and the extra particle
		// receiver, and disables the collider until it is reactivated.
		Equal(("Wow", "5", true, true, false), (L.bigLabel.text, L.pointsLabel.text, m.audio.isPlaying, p.particleSystem.isPlaying, t.collider.enabled));
		// Thirty seconds later the collider is enabled again because reactivateColliderLater was
		// set.
		Contains("Sound: ding on t", Log); U(30); True(t.collider.enabled);
		In(Trig("u", c => { c.tipInsteadOfText = true; c.textWhenEntered = "Tip"; }), Cat());
		// A tip trigger fills the tip popup and leaves the big label alone. A new one-time trigger
		// saved under the same name "t" starts with its collider off, because "t" has already
		// fired.
		True(L.bigLabel.text == "Wow" && P.tipLabel.text == "Tip" && Shown(P.tipPanel) && !Trig("t", c => { d(c); c.isOneTime = true; }).collider.enabled);
	}

	/// <summary>
	/// Joins material names in slot order. An empty slot contributes nothing between the commas.
	/// </summary>
	static string Mats(string n) => string.Join(",", GameObject.Find(n).renderer.materials.Select(m => m?.name));
	[Fact]
	public void Fracture() {
		Q = 2; nm.name = "new"; Hud(); _ = GameState.Instance;
		// The fracture prefab has two empty material slots, and both colour changes are enabled,
		// so Mats shows which slots get replaced.
		var pf = Off("pf"); pf.AddComponent<Renderer>().materials = new Material[2];
		var cf = pf.AddComponent<ChangeColorFractured>(); cf.changeOutsideColor = cf.changeInsideColor = true;
		pf.AddComponent<PointsOnCollision>(); pf.AddComponent<SwapShader>().otherMaterial = new() { name = "alt" };
		var sc = Make<SwapController>();
		// Each built object is worth 7 points on a layer-8 hit, or on a layer-3 hit at speed
		// factor 2 or more. Its colour change needs quality 2, and its shader swapper is
		// registered with sc.
		FractureReplace V(string n, Action<FractureReplace> f) => Make<FractureReplace>(v => {
			Add<Renderer>(v); Add<BoxCollider>(v);
			v.fracturedObject = pf; v.collidersToDisable = new() { Cat() };
			var c = Add<ChangeCustomColor>(v); (c.newMaterial, c.minimumQualityToChange) = (nm, 2);
			var p = Add<PointsOnCollision>(v); (p.PointsForMess, p.instantPointsMask, p.conditionalPointsMask, p.minVelocityToConditionalPoints, p.displayName, p.crashSound) = (7, 1 << 8, 1 << 3, 2, "vase", Snd("crash"));
			var s = Add<SwapShader>(v); s.registerController(sc); sc.swapShaders.Add(s);
			f(v);
		}, n, N());
		// At quality 2, v is replaced at once. a needs quality 3 to be replaced, and b needs
		// quality 3 for its colour change.
		var v = V("v", f => f.isReplaceImmediate = true);
		var a = V("a", f => f.minimumQualityToReplace = 3);
		var b = V("b", f => f.GetComponent<ChangeCustomColor>().minimumQualityToChange = 3);
		sc.swapAll(); U();
		// v has been replaced and destroyed, and its listed colliders are disabled.
		True(!v && a && b && !v.collidersToDisable.Any(c => c.enabled));
		var n = GameObject.Find("v");
		// One second later b, on default settings, has been replaced, while a stays because
		// quality is too low.
		U(1); True(a && a.collider.enabled && !b);
		// The replacement keeps v's parent and name, takes the swapped "alt" material plus "new"
		// for v, but leaves b's second slot empty. It also takes over v's slot in sc's swap list.
		Equal((v.transform.parent, "alt,new", "alt,", n.GetComponent<SwapShader>()), (n.transform.parent, Mats("v"), Mats("b"), sc.swapShaders[0]));
		void Hit(Component o, int l, float s = 0) => o.SendMessage("OnCollisionEnter", new Collision { collider = Cat(l), relativeVelocity = Vector3.one * s });
		// A layer-3 hit at speed factor 1 is below the minimum of 2, and layer 5 is in neither
		// mask, so no points are given.
		Hit(a, 3, 1); Hit(a, 5, 9); Equal(0, PointController.Instance.points);
		Hit(a, 3, 2); Hit(n.transform, 8); Hit(n.transform, 8);
		// Only two hits score: the layer-3 hit at factor 2 and the first layer-8 hit on the
		// replacement, giving 7 + 7 = 14. The second hit on the replacement adds nothing.
		Equal((14, "vase +7"), (PointController.Instance.points, L.smallLabel.text));
		// The crash sound plays once on a and exactly once on v's replacement.
		Matches("crash on a .*\n(.|\n)*crash on v ", Log); DoesNotMatch("crash on v (.|\n)*crash on v", Log);
	}
	[Fact]
	public void Explode() {
		var e = Add<Renderer>(Add<BoxCollider>(Add<Rigidbody>(N())));
		// The extra chunk starts kinematic with its renderer and collider off, so the test can see
		// that fracturing turns it on.
		e.enabled = e.collider.enabled = !(e.rigidbody.isKinematic = true);
		var x = Make<customFracture>(f => { Add<BoxCollider>(f); Add<Rigidbody>(f); Add<FracturedObject>(f); f.additionalChunks = new() { e.gameObject }; }, "box", N());
		var c = Make<FracturedChunk>(k => Add<BoxCollider>(k).enabled = false, "c", x);
		x.GetComponent<FracturedObject>().ListFracturedChunks.Add(c);
		x.SendMessage("fractureObject"); Contains("Explode: box", Log);
		// Fracturing detaches the box, turns its own collider off, enables its chunk's collider
		// and activates the extra chunk with physics.
		True(x.transform.parent == null && !x.collider.enabled && c.collider.enabled && e.collider.enabled && e.enabled && !e.rigidbody.isKinematic);
		// The box is gone one update later, while its chunk remains.
		U(); True(!x && c);
	}
	[Fact]
	public void ChunkSound() {
		var c = Make<ChunkSoundOnCollision>();
		void Hit(float v) => c.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = Vector3.one * v });
		// Of the six hits, three are expected to log a chunk sound, with field 5 of each line
		// reading 0.6, 0.15 and 1 in that order.
		Hit(1); U(2); Hit(1); Hit(1); U(1.5f); Hit(0.1f); U(1.5f); Hit(10);
		Equal(new[] { "0.6", "0.15", "1" }, Log.Split('\n').Where(s => s.Contains("wood capped chunkSounds")).Select(s => s.Split(' ')[5]));
	}
	[Fact]
	public void StepsAndNpc() {
		var s = Make<Footsteps>(f => { Add<AudioSource>(f); f.useAudioSource = true; f.groundType = Footsteps.GroundType.Grass; f.volume = 0.5f; }, "f");
		var g = Make<Footsteps>(f => f.groundType = Footsteps.GroundType.Ground);
		var n = Make<NPCAnimationSound>(a => { Add<AudioSource>(a); a.clapSound = Snd("clap"); a.barkSound = Snd("bark"); }, "npc");
		var o = Make<NPCAnimationSound>(a => { a.hitSound = Snd("hit"); a.transform.position = Vector3.one; });
		// n is disabled before its calls. The log below expects its clap but not its bark.
		U(); n.enabled = false;
		s.playFootstepSound(); g.playFootstepSound(); n.playClapSound(); n.playBarkSound(); o.playHitSound();
		// A footstep with its own AudioSource plays on it at the set volume. One without falls
		// back to the capped gameSounds group. An NPC without a source plays at its world
		// position.
		Matches("^.*Grass on f volume 0.5 pitch 1 .*\n.*Ground capped gameSounds volume 1 .*\n.*clap on npc .*\n.*hit at \\(1, 1, 1\\) .*\n$", Log);
	}
	[Fact]
	public void SoundsAndParticles() {
		PlaySimpleSound S(Action<PlaySimpleSound> f) => Make<PlaySimpleSound>(p => { p.sound = Snd("purr"); f(p); });
		var a = S(p => { Add<AudioSource>(p); p.playLoop = true; });
		var b = S(p => p.playDelay = 2);
		// The looping sound plays after one second. The delayed one has no audio source yet.
		U(1); True(a.audio.isPlaying && a.audio.loop && !b.audio);
		U(1); True(b.audio.isPlaying);
		// Stopping the delayed sound destroys its component, while the looping source just stops.
		a.stopSound(); b.stopSound(); U(); True(!a.audio.isPlaying && !b);
		var m = Add<MusicPlayer>(Make<AudioSource>());
		var e = Make<ParticleEmitter>();
		var q = Make<ParticleController>(c => c.emitters = new[] { e });
		U(); m.playMusic(); q.playParticleEffect();
		True(m.audio.isPlaying && e.emit); Contains("Sound:  on AudioSource volume 1 pitch 1", Log);
		m.stopMusic(); q.stopParticleEffect();
		// Stopping music and particles turns off playback and emission.
		False(m.audio.isPlaying || e.emit);
	}
	[Fact]
	public void QualityFollow() {
		Q = 2;
		SimpleRotate R(int l) => Add<SimpleRotate>(Make<QualityRotationEnabler>(q => q.requiredLevelToRotate = l));
		Renderer C(int l) => Make<ChangeCustomColor>(c => { c.minimumQualityToChange = l; c.newMaterial = nm; Add<Renderer>(c); }).renderer;
		SimpleRotate a = R(2), d = R(3);
		Renderer b = C(2), c = C(3); U();
		// At quality 2, a rotator needing 2 runs and one needing 3 is disabled. Likewise only the
		// colour change needing 2 applies the material.
		True(a.enabled && !d.enabled && b.material == nm && !c.material);
	}
}
