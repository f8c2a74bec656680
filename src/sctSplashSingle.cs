/*
 * Runs a title screen as one Unity component. Start looks up the chosen level's name and
 * background text by pintFlylandIndex, plays the theme music, builds three story blocks, and only
 * then sizes every rectangle from the measured text. Each OnGUI call draws one window, chosen by
 * pbooStory: the splash window with three buttons and an information label, or the story window
 * with three scroll views. Opening the story sets pbooStory and pbooMusicFade together, and the
 * Fire2 button clears both, so FixedUpdate fades the music out while the story shows and brings it
 * back afterwards.
 */
using System;

[System.Serializable]
public class sctSplashSingle : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Selected level. Start uses it to index both the name array and the information list, and the
	/// Go button loads the scene whose name is this number as a decimal string. The constructor's
	/// -1 is only a default. The scene must supply a value that lies inside both arrays, because
	/// Start reads them with no range check. The information list holds 100 entries, and only
	/// indices 0 to 19 carry real text.
	/// </summary>
	public int pintFlylandIndex;

	/// <summary>
	/// AudioSource taken from this GameObject in Start. FixedUpdate rewrites its volume on every
	/// fixed step, so the component has to be present on the same object.
	/// </summary>
	private UnityEngine.AudioSource pausAudio;

	/// <summary>
	/// When true, FixedUpdate moves the volume down toward silence. When false, it moves it up
	/// toward pfltMusicVolume. Only the two story controls change it, and always together with
	/// pbooStory, so the music is quiet exactly while the story window is open.
	/// </summary>
	private bool pbooMusicFade;
	/// <summary>
	/// Target volume for the theme, 0.25 by default. It is both the ceiling of the fade-in and the
	/// value the volume snaps to once reached. A higher volume set on the AudioSource in the scene
	/// therefore drops to 0.25 on the first fixed step where no fade is active.
	/// </summary>
	private float pfltMusicVolume;

	/// <summary>
	/// Display names by level index. Only the splash window's title uses them. The first twenty
	/// line up with the twenty real background texts pushed in Start. The rest read "Locked",
	/// matching the placeholder text that pads the information list.
	/// </summary>
	private string[] paryFlylandNames;
	private string pstrFlylandName;

	/// <summary>
	/// Nominal character cell in pixels. The width of 8 is the unit for button widths, so 19 cells
	/// give 152 px. The height of 21 is the line height that CalcHeightFromString multiplies by and
	/// also the y offset of the button row. The border of 8 is the margin around buttons and text
	/// areas.
	/// </summary>
	private int pintFontWidth;
	private int pintFontHeight;
	private int pintFontBorder;

	/// <summary>
	/// Background text of the selected level, taken from paryInformation in Start. The splash
	/// window draws it in prctInformation, and RectangleDefine measures it to decide how tall the
	/// splash window is.
	/// </summary>
	private string pstrInformation;
	/// <summary>
	/// UnityScript dynamic array whose elements come back typed as object, which is why reading an
	/// entry needs a cast. Start appends to it and never clears it, so its indices depend on the
	/// order of the Push calls.
	/// </summary>
	private UnityScript.Lang.Array paryInformation;

	private UnityEngine.Rect prctBackground;
	/// <summary>
	/// Whole splash window: full screen width, with a height computed from the length of
	/// pstrInformation. OnGUI passes it to GUI.Window and stores the rectangle returned.
	/// </summary>
	private UnityEngine.Rect prctBackgroundSplash;
	/// <summary>
	/// Area inside the splash window where the information label is drawn, below the button row.
	/// </summary>
	private UnityEngine.Rect prctInformation;
	private UnityEngine.Rect prctSelectionGrid;

	/// <summary>
	/// Story window covering the whole screen. The three viewports are the visible scroll panes,
	/// stacked one above the next. The three text rectangles are their scrollable content, taller
	/// than a viewport when the story block is long.
	/// </summary>
	private UnityEngine.Rect prctStoryBackground;
	private UnityEngine.Rect prctStoryViewport1;
	private UnityEngine.Rect prctStoryViewport2;
	private UnityEngine.Rect prctStoryViewport3;
	private UnityEngine.Rect prctStoryText1;
	private UnityEngine.Rect prctStoryText2;
	private UnityEngine.Rect prctStoryText3;
	/// <summary>
	/// The three splash buttons all sit on one row at y = pintFontHeight: story button at the left,
	/// Go button centered, Quit button at the right.
	/// </summary>
	private UnityEngine.Rect prctStoryButton;
	private UnityEngine.Rect prctGoToTheFlylandButton;
	private UnityEngine.Rect prctQuit;

	/// <summary>
	/// Screen midpoint in pixels, set in RectangleDefine. Only the x value is used, to center the
	/// Go button.
	/// </summary>
	private UnityEngine.Vector2 pvc2MM;
	private UnityEngine.Vector2 pvc2Characters;

	/// <summary>
	/// The three story blocks shown in the three scroll panes. StorySetup builds them by appending,
	/// so they must start empty and StorySetup must run only once.
	/// </summary>
	private string pstrStory1;
	private string pstrStory2;
	private string pstrStory3;

	/// <summary>
	/// Chooses which window OnGUI draws: true for the story window, false for the splash window. It
	/// starts false, so the splash window appears first.
	/// </summary>
	private bool pbooStory;
	/// <summary>
	/// The button label is hard-coded in OnGUISplash, so this field holds nothing that is drawn.
	/// </summary>
	private string pstrStoryButtonLabel;

	/// <summary>
	/// Scroll offsets of the three story panes. Each OnGUIStory call passes them in and stores the
	/// values returned, so a pane keeps its position between frames.
	/// </summary>
	private UnityEngine.Vector2 pvc2ScrollView1;
	private UnityEngine.Vector2 pvc2ScrollView2;
	private UnityEngine.Vector2 pvc2ScrollView3;

	/// <summary>
	/// Sets defaults for a new component. Unity then overwrites serialized public fields such as
	/// pintFlylandIndex with the scene's values, while the private fields keep what is set here.
	/// </summary>
	public sctSplashSingle () {
		pintFlylandIndex = -1;
		pfltMusicVolume = 0.25f;
		// Index n here must describe the same level as entry n of the information list that Start
		// builds, because the title and the information label are looked up with the same index.
		paryFlylandNames = new string[] {"Playing Field", "Mountain Climb", "Horse Trail", "Streets of Gold", "House of Cards", "Chess Master", "Workaholic City", "Pool Party", "Cold Castle", "Something--else", "Volleyball Game", "Domino Helix", "Fun With Physics", "Temple of Gaeia", "Avarice Airport", "Woodland", "Skittles Game", "Bald Mountain", "Pyramid", "Beehive", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked", "Locked"};
		// These three numbers drive every layout calculation in RectangleDefine and
		// CalcHeightFromString, so changing one moves or resizes all the buttons, windows and text
		// areas together.
		pintFontWidth = 8;
		pintFontHeight = 21;
		pintFontBorder = 8;
		// Created empty here so that Start can push into it. Because Start never clears the list,
		// calling Start a second time on the same component would append a second set and push the
		// placeholders out past index 100.
		paryInformation = new UnityScript.Lang.Array();
		// All three story panes start scrolled to the top.
		pvc2ScrollView1 = UnityEngine.Vector2.zero;
		pvc2ScrollView2 = UnityEngine.Vector2.zero;
		pvc2ScrollView3 = UnityEngine.Vector2.zero;
	}

	/// <summary>
	/// Called once by Unity before the first frame. The order inside matters. The information list
	/// must be complete before pstrInformation is read. The audio must be set up before FixedUpdate
	/// touches its volume. StorySetup must fill the story strings before RectangleDefine measures
	/// them.
	/// </summary>
	public virtual void Start () {
		int intFlyland;
		intFlyland = 0;
		int intX;
		intX = 0;
		int intY;
		intY = 0;
		string strInformation_ = null;

		// This is the first read of pintFlylandIndex. An index outside the name array throws here,
		// before the music or the layout has been set up.
		pstrFlylandName = paryFlylandNames [pintFlylandIndex];
		// Each text becomes the next entry of paryInformation, so its index comes from its
		// position in this sequence. This first one is index 0, the level that the text itself
		// describes as the help-mode practice level.
		strInformation_ = "PLAYING FIELD:  This decrepit flyland was owned by the botanist inventor of the genetically altered 'calories for cash' sugary fruits and vegetables despised by nutritionists but distributed through the Solar System anyway.  He tried to create an altered grass for sports arenas.  His flyland was to be a test area, and an alternative world-wide baseball/cricket/football/rugby/soccer hub for lucrative holocast sporting events.  His grass experiment failed.  The grass IS extremely rugged, that's for sure!  It is also very ugly and highly irritating, like poison ivy on steroids.  The flyland is not worth much now.  Only a few Utopians are on it, trying to kill that awful grass so they can colonize the flyland.  Its owner wants it back only to bulldoze its toxic surface into the ocean below-- the ecological disaster is not his problem, he figures-- and build himself a tropical paradise.  He's not that committed to the project; he only bought a single robotic sphere to try to reclaim his flyland from the Utopians.  Not that the sphere is harmless, because it can kill you and will if you let it.  You wanted a good flyland to practice your anti-gravity flying on. This one is dead flat, so try it for skill-building.  Your heads-up display is on and in HELP mode this once.";
		paryInformation.Push(strInformation_);

		strInformation_ = "MOUNTAIN CLIMB:  This rugged flyland was owned by the spoiled son of the man who put the zero-gravity gambling houses in orbit around every colonized planet in the Solar System.  The son, a world-renowned mountain climber, liked to gamble too-- with his own life.  He embedded up to a million solars in the very pinnacle of each spire on this flyland so that all the world's best mountaineers would come and climb his mountains, or rather, die trying.  He wanted to be the world's best mountain climber, even if only by attrition.  Unfortunately, the son tried to climb one of his own mountains while high on neptunium, the euphoria drug his old man spikes the food and drinks with in his casinos to make the gamblers even more reckless.  The spire bombed by black spray paint is Mournful Mountain where the son died.  Now his parent wants his flyland back.  But he's no gambler.  He believes two robotic spheres is an overwhelming force against you to boot the Utopians off his useless flyland.  Besides, two billion solars for the two spheres is all he is willing to invest in the effort.";
		paryInformation.Push(strInformation_);

		strInformation_ = "HORSE TRAIL:  The owner of this flyland had a long and illustrious career as a breeder of racehorses.  He sold them for up to a quarter-billion solars each, because they never failed to win, place or show.  No one could prove he was genetically engineering them, and no one could trace who, precisely, he was selling them to.  The world's track owners finally brought a class action suit against him and won, so he was forced to keep all his unsold horses.  The court additionally ordered that he give the horses care for the rest of their natural lives.  He bought this flyland, put a barn on it and made it grow lush grass,  His resentful hope was that the horses would wander off the edges to the ocean below, which would naturally end their lives.  Fortunately, they had horse sense, and stayed on the flyland the rest of their untroubled days.  The owner is willing to invest in only a few robotic spheres to get his flyland back.  He hopes some other rich horse breeder will continue to secretly make his special horses right there on his flyland and cut him in on the immense profits.";
		paryInformation.Push(strInformation_);

		// Entry index 3. Keep the order of these blocks the same as the order of paryFlylandNames,
		// or the splash title and the information text will describe different levels.
		strInformation_ = "STREETS OF GOLD:  This flyland's owner is the sole heir of the man who founded Spaircecraft, Inc., the first space- and aircraft that could commute anywhere in the world in an hour, or to Luna in an afternoon.  Of course the advent of the a-grav vehicles put obsolete old Spaircecraft out of business.  The founder supposedly committed suicide, though his son is suspected of foul play, but nobody can prove it.  The son bought this flyland with a tiny fraction of his fortune.  He is an enthusiast of the ancient but still popular 2-dimensional vehicles called 'automobiles.'  He built this four-leaf-clover racetrack to race up to four 'cars,' they were called, all at once.  The surface of the track is literally paved with gold, illegally imported from Io.  His joke is that the last thing you see while and the first thing you see after racing his track are streets of gold, meaning you die.  And many racers did.  The rule was you had to stay to the right, and stay alive.  You won by logging a certain number of kilometers first, eliminating the advantage of jumping from one leaf to the next.  And you couldn't use a robot driver.  There's a robot there now, perpetually driving a replica of the all-time winning Turbosonic,  The winner of a race won ten million solars, so there was no lack of racers on this insane track.  The spectacle was very popular around the Solar System, so the owner wants his blood-sport track back, and bought a tank to make sure he gets it.";
		paryInformation.Push(strInformation_);

		strInformation_ = "HOUSE OF CARDS:  This flyland belonged to the man they called the King of Clubs.  He owned the Solar System's most notorious nightclubs, including the infamous Club Licentious on Earth and Luna.  The mega-rich were lavishly entertained in his clubs, to say the least.  At an annual stockholders meeting, though, after announcing the year's stunning profits, he asked for a show of hands of stockholders who had joy.  Every hand went up.   Then he defined joy, not the momentary happiness of happening to make so much money, but deep-down peace and safety and contentment.  Eventually, as he compared their lives to a joyous one, not a hand went up.  'Which is why, owning 51% of this wicked, hurtful corporation, I am dismantling it,' he announced to howls of protest.  And he started to-- until his daughter, to stop him, turned state's witness against him on a previous conspiracy, got him 25 years, and herself only two years.  She returned to head the corporation and achieved wickedness the King of Clubs never imagined.  Before his conviction, her father bought this flyland and built a mechanical marvel called the 'House of Cards,' to illustrate 'the precarious, wasteful futility of a life of self-interest, s-in for short, self-involvement, s-in for short, and self-indulgence, s-in for short.'  The huge House of Cards collapses dramatically-- again and again.  His daughter wants the flyland, which haunts her, so she can destroy it, and has dedicated a tank and two spheres to the cause.  Meanwhile, her father is a beloved inmate-assistant to the penitentiary chaplain, and smiles all the time these days.";
		paryInformation.Push(strInformation_);

		strInformation_ = "CHESS MASTER:  This flyland's owner was the solar-system-wide chess champion one year, though he was disqualified due to a technicality-- he was caught cheating.  He used a computer link embedded in a tooth to get a positron computer to give him the best moves.  He was disgraced, though the trick tooth was kept secret.  He became a very successful organized crime syndicate boss.  He would give other syndicates he wanted to take over a 'peaceful' opportunity.  They could fight an expensive gangland war against an immensely wealthy master strategist.  Or their boss, along with a hired chess master, could play him a single chess game on his flyland chessboard.  The opposing bosses were actually inside the sixty-meter-high glass kings.  Their underbosses, counselors or consigliere, priests or spiritual mentors, best hitmen, and best capitanos or equivalent, were imprisoned in the glass queens, rooks, bishops, knights and pawns respectively.  A captured piece and its unhappy captive went over the side, to the ocean below, so there was incentive to play well to preserve their syndicates' power structures.  Steps were taken by both sides to prevent cheating, but this flyland's owner always won anyway.  Until he, playing white, ignored his tooth and moved R-QN1, checkmate in 1 or 2.  The winning syndicate left the pieces in place.  Now they've bought a tank and two spheres to get the flyland so they can gloat.";
		paryInformation.Push(strInformation_);

		strInformation_ = "WORKAHOLIC CITY:  This flyland is the Solar System Headquarters of the largest brokerage firm among the planets.  Its owner moved his staff here to both live and work, and work they did-- twelve hour days, six days a week.  They got a weekend furlough to Hawaii once a month, since it is the vacation spot nearest to this flyland's meridian slice.  Other than that, the owner's employees were his well-paid bondservants.  They made millions, often billions, but they paid dearly to work for this flyland's owner.  For example, both partners in any on-flyland relationship had to be employees.  Children were forbidden, and pregnancy was cause for immediate termination of both parents.  In the owner's words, there was 'no dead wood' on his flyland.  His employees' offices were also their homes, so there were very few vehicles on the flyland, and no personal ones at all.  There was no place to go!  Besides, in the flyland's obstacle-free low gravity they could leap and bound quickly, even while their weakening muscles enslaved them to their employer because they couldn't live comfortably back on the planet's surface.  When the Utopians invaded during the First Flyland War, they forced nearly a quarter-million low-gravity-crippled employees into a physical-therapy prison camp so they could eventually kick them off the flyland.  Eventually productivity at the owner's brokerage firm spiraled downward when the out-of-control employees 'got a life' on the planet's surface.  Now the flyland's owner wants his slave-colony back, and has put a tank and three spheres toward the task of purging the Utopians from his city.  The tanks were designed for this slow-speed, close-quarters, track-down-and-destroy kind of fighting against pirates on the Utopian space-station, so the flyland's owner made a good choice of weapons to regain his flyland.  Good for him, not you.";
		paryInformation.Push(strInformation_);

		// Entry index 7. Pushing an extra entry anywhere above this point would shift every later
		// level's text by one.
		strInformation_ = "POOL PARTY:  This is a failed flyland.  It was an underwater amusement park named 'Pool Party,' but went out of business.  It was owned by the great-grandson of the engineer who learned how to draw molecules of precious metals out of seawater.  Her great-grandson was perhaps not the same caliber of engineer.  This amusement park's first problem was its water quality.  The plan, and the flyland was positioned near the equator accordingly, was to drain the pool from the bottom corners into the ocean below at a rate equal to the rainwater it took in from tropical storms.  But international law places flylands higher than most storm clouds, so the pool didn't take in enough fresh water!  Oops...  Then, the 73 trillion metric ton weight of the water kept blowing out the drain valves, so the owner was forced to plug them permanently and let the water overflow the pool's rim.  The water that overflowed was the fresh, unpolluted rain water.  The pool became, and is today, extremely murky with black algae, which obscured and spoiled the amusement exhibits.  Further, the park had terrible artistry.  Look at its island as an example.  There were too few exhibits, by the way, artistic or otherwise, which was another major business problem.  The owner only thinly populated the vast pool with amusements.  Some exhibits were great, like a full-sized robotic humpback whale.  Some should have been cool, but weren't, like a predatory robot shark programmed to thrill tourists by attacking their spaircecraft, and an even more thrilling attack submarine with an obnoxiously loud SONAR that was supposed to torpedo tourists.  Between lacerating vehicle hulls with metal teeth and leaving huge torpedo dents in them, the latter two exhibits became insurance nightmares and ultimately killed the park as a business.  Now the Utopians want to redesign the pool for income.  The contrary former owner is sending two tanks to drive the Utopians into the pool, where the shark or torpedoes will kill them.  That plan will work against you too, as will any high-speed collision into an amusement exhibit.";
		paryInformation.Push(strInformation_);

		strInformation_ = "COLD CASTLE:  This frigid flyland is very far north on its meridian slice, and is miserable to live on.  In fact no one does live on it.  Some brave and rugged Utopians went to move the flyland southward, but were never heard from since moments after landing on it.  The Utopian rescue party that went in for them also disappeared on the first day.  No second rescue attempt was made.  No one is sure where this flyland's owner got his money.  Some say he used modern technology to find the lost treasure of the evil King John, brother of Richard the Lionheart, whom then-Prince John (of Robin Hood infamy) murdered.  Much later, driven from the throne for violating the Magna Carta, John looted the so-called Church and fled with wagonsful of gold across a frozen English river.  The wagons fell through while he watched, and their cargo was lost to him and the world.  Maybe there's something to that rumor about the owner and King John's treasure, though.  At unimaginable expense, the owner had this flyland built underground, beneath the remaining stone walls of an ancient and long-abandoned castle that was owned and fiercely protected by King John.  The flyland lifted the ground and the walls intact.  Why didn't the owner just disassemble the castle and reassemble it on the flyland?  Anyway, once he got the castled flyland to its meridian slice, the owner immediately drove it toward the North Pole for some reason.  He never made it.  Way north, he disappeared from the flyland too, screaming something on the radio about 'not cold-blooded' and a 'protective curse.'  He was cut off mid-sentence.  The trillionaires want to launch attacks from this flyland against the others, and are sending a single exploratory sphere.";
		paryInformation.Push(strInformation_);

		strInformation_ = "SOMETHING--ELSE:  This is one of the few double-flylands in the world.  Its owner is Mr. Dark, who is one of the main trillionaire leaders against the Utopians.  He created virtually all of the extra-terrestrial vehicles that explored the solid planets and all the moons of the planets, plus innumerable asteroids.  He also created most of the non-wheeled mining vehicles used throughout the solar system.  And right now he's working on huge, biped mechanized robot-like war machines straight out of the great games of the early computer era.  Until he lost them to the Utopians, he used the bottom flyland as a testground for his vehicles, and hid his non-wheeled innovations from the prying eyes of competitors with the upper flyland, at unbelievable expense.  His corporation is instrumental in fabricating the spheres and tanks used in this upcoming Third Flyland War, but he personally has not purchased a single one to regain this double flyland.  He says, with a laugh, that he's got a leg up on that...  It is true that Utopians do, in fact, seem to disappear one at a time from this nearly uninhabitable flyland pair.  The Utopians have been diligently melting away the concrete blocks, but have hardly made a dent.  They have to work in pairs or more, or they are never seen again.  This flyland pair has no conventional weapon.  But, hidden somewhere among the hundreds of huge, stacked concrete blocks, there IS something-- else.";
		paryInformation.Push(strInformation_);

		strInformation_ = "VOLLEYBALL GAME:  This flyland is an advertising gimmick.  Its owner is the builder of the advanced-technology Orb Turret, the highly successful defensive weapon used throughout the solar system to protect colonies on the rock planets, moons and asteroids from pirates and other raiders.  This flyland demonstrates the orb's fabled finesse, rather than its power.  Turned down to minimum power, it can take the head off a pilot at a couple of megameters and preserve the spacecraft for salvage.  The flyland has two orbs, a net and a volleyball.  The orbs knock the ball back and forth with minimized power and magnificent finesse.  They could still easily kill a human, even in a spacesuit, if said human got in their shot vector...  The orbs are so good that after fifteen years, the score is still 0 - 0.  The flyland's owner doesn't really want to fight the Utopians, but has succumbed to peer pressure and bought one tank.  He'd rather have the flyland intact and selling his orbs than actually having possession of it.  Uh-oh...  He probably shouldn't have allowed himself to be pressured into turning a bogus tank loose on his flyland.";
		paryInformation.Push(strInformation_);

		strInformation_ = "DOMINO HELIX:  This flyland is a model of the 'Blood Cell Domino Helix,' invented by the world's worst potential mass murderer.  He was a hematologist.  His biological weapon was commissioned by a small nation of Earth with a big budget and bigger ambitions.  He was, for a quarter-trillion solars, to invent an agent that somehow attacks that most essential component of a human's biology, the blood.  he found a way to turn the blood's valiant defensive warriors, the white blood cells, against each other.  In its death-throes, each white cell poisons one neighbor.  This domino-effect spirals through the whole circulatory system until all the defenses of the host human are down, and then nothing can save him or her from the myriad virii and bacteria that ever-threaten human beings.  The successful hematologist took the commissioning nation hostage, building this flyland as a model of his threat.  He bankrupted the nation, then turned his threat on the world at large, claiming, probably correctly, he could kill a third of all humans with it.  The world immediately destroyed him and the fleet of old, used spaircecraft he had prepared as a delivery system.  His notes are said to be concealed on this flyland, so the still ambitious commissioning nation wants the flyland very much.  They've let their people starve, but they've bought two tanks and two spheres for the chance to get their hands on the Blood Cell Domino Helix.  You should maybe not let them.";
		paryInformation.Push(strInformation_);

		strInformation_ = "FUN WITH PHYSICS:  This flyland was purchased by the physicist who was employed by the hematologist that created the flyland modeling the blood cell domino helix.  The physicist created the dominos for the hematologist, who had required that they seem inert, but actually be able to fly quickly to a predetermined destination in the world and then explode.  The physicist suspected they were the real delivery system for the biological weapon the hematologist had created, and that the fleet of old, used spaircecraft the world's military had vaporized was an elaborate red herring.  The physicist didn't care-- the money was very good.  Meanwhile, the dominos he had built got the physicist wondering what the old ping pong ball and mousetrap matrix would work like on a flyland.  So he spent a lot of his earnings building one, replacing the one-shot mousetraps of old with 'shot spots' that forcibly thrust any physical object away from them.  The physicist has said the flyland is just 'fun with physics,' but he wants it back.  He's purchased three spheres because he wants to see what will happen.  He thinks it will be fun to watch, and is doing so by satellite.  Some holocast producer thinks what might happen will make a good network show, so the physicist has been promised holocast royalties to broadcast his satellite observation.  He gets one million solars for every ping pong ball at final rest on the flyland after at least one has fallen over the side.  How much richer the physicist gets is, actually, up to you.";
		paryInformation.Push(strInformation_);

		strInformation_ = "TEMPLE OF GAEIA:  This flyland was owned by the last great oil baron, who obviously went insane when the planet's oil ran out.   He publicized that he wanted to give back to the people of Earth some of the wealth that Earth ('Gaeia' in the Greek myths, a so-called goddess whom he claimed he actually worshipped) had given him.  He created huge concrete, gold-plated replicas of Kroner coins, claiming the gold had been yielded up by kindly Gaeia.  People with access to a spaircecraft or other personal vehicle were allowed to fly in and chisel off whatever gold they could manage to carry home.  He stipulated that only one visit per person per lifetime was allowed.  He kept low roofs over everything, he said, so people wouldn't be tempted to fly low and crash into his Kroner or temple columns.  He made it well known that anyone who attempted to rob or vandalize his temple would simply never make it back to a continent.  He kept robotic sentries and a deadly robot-piloted Feisar fighter craft, at the ready right in the middle of his flyland, to enforce the threat.   But the whole flyland was a trap.  He actually wanted to punish mankind for its long history of oil-gluttony, somehow forgetting that their gluttony had made him rich.  While victims were chiseling,  the Void Blackbird sentry robots ('Void' because they are void of The Three Laws of Robotics, making them highly illegal) would kill the visitors under cover of the roof tiles.   And if the people got away from the flyland, the Feisar would  get them.  The madman forgot people talk-- no one ever came back from his flyland, and people soon stopped going, though there are billions of solars worth of gold plate (ironically, from Io, not Earth, and therefore illegal) on the flyland.  The Feisar is still there, still ready to fly at ten seconds' notice.  Years after the madman's death in an asylum his heirs rearmed the Feisar with the ridiculously destructive Disassembler, never realizing they were sowing the seeds of the flyland's destruction.  And the Void Blackbirds are still circling there, searching for someone to kill.";
		paryInformation.Push(strInformation_);

		strInformation_ = "AVARICE AIRPORT:  This flyland was owned by one of the truly bad men of the world.  He operated a wonderful charity named AviAir, and annually raised billions of charitable solars for humanitarian aid.  From this flyland airport he dispatched free supplies to all the desperate corners of the earth.  He had been one of the lucky few who'd won a bid for a flyland meridian slice over the Atlantic Ocean between South America and Africa instead of one over the far-away Pacific.  This made distribution relatively inexpensive to Africa and South America.  He operated a fleet of small, boxy, robot-piloted aircraft, also named AviAir, which could streak to any needy continent in hours.  They were STOL (Short Takeoff and Landing) aircraft which could land and launch in a quarter of a kilometer, expediting aid in hours, not days or weeks.  His proximity, and his aircraft, kept overhead for his charities way down.  His profits were even lower.  Those two often-audited factors brought more donations from cautious donors.  His vast and successful charity was, sadly, a front for his real business, which was weapons smuggling.  The real name of his company, he sneered, was Avarice.  His clients were made to understand that the more suffering they inflicted on their surroundings during their wars, the more aid he would have to bring to their area, and the better supplied with ammunition and weapons he could keep them.  His STOL aircraft avoided airports and their customs agents.  His sterling reputation as a philanthropist kept the customs people from complaining.  This flyland still has hundreds of crates since the First Flyland War.  Those having arms and ammunition also have beacons to draw fire from his last four Avarice aircraft, which are standing by on the flyland to destroy evidence if need be.  He's using their lasers to keep the Utopians at bay too.  He's recently bought a sphere to protect the aircraft from you until they can launch.  If they do launch, they'll circle back at high speed and use those highly illegal, incredibly dangerous lasers on the crates.";
		paryInformation.Push(strInformation_);

		strInformation_ = "WOODLAND:  This flyland was owned by a 'sportsman/hunter' who had inherited old money.  Some sportsman...  He loaded this tiny, half-kilometer-square replica of a woodland with deer, moose, elk, caribou, bear, wolves, badgers, wolverines-- anything that could survive on this flyland and bring him sport to hunt and kill.  He used infrared sensors, cameras and other sensing devices, and shot them with a laser weapon so he didn't have to lead them one centimeter.  To the animals' advantage, though, they had-- nothing.  It was slaughter, plain and simple.  Then the so-called sportsman/hunter went after bigger game.  Grizzlies and pumas, for awhile.  It was no different.  Finally he went after the biggest game of all-- people.  He started with some homeless man who happened to be loitering near his hotel just as he was heading for this flyland.  The unfortunate bum spat on his limousine and cursed him drunkenly.  Grabbing the opportunity-- he had put out the word to the underground that he was looking for a worthy target-- he bundled the still fit-looking drunk into his limo and had his driver bring him to this flyland.  He fed the homeless man and waited until he was sober.  Then the hunter dressed the man warmly and let him select a weapon.  The man considered a bow and quiver of arrows, then put them down, to the hunter's disappointment.  The bow was rigged to fail.  Instead the man selected a quality hunting knife.  From the instant he claimed the weapon, the clock started running.  Twenty-four hours later, the hunter came after him.  It turned out the drunk was not a drunk.  He was a conservationist from the Cherokee Nation who'd tricked the hunter into kidnapping him.  He got the hunter when he was crossing this flyland's river on a fallen tree.  The Cherokee had been clinging to its underside, hiding from the heat sensors because he was mostly underwater.  The chauffer flew the Cherokee home, not the hunter...  The hunter's two grandsons bought two spheres each to get the flyland back.  They want to kill things too.";
		paryInformation.Push(strInformation_);

		strInformation_ = "SKITTLES GAME:  This flyland is a gigantic replica of the wonderful old Skittles game from five centuries ago.  Its owner had the game when he was a boy and loved it, but he built the flyland to be a betting game so he could make some money.  This is one of the few flylands that was ever financed, but this one paid off hugely for its owner.  It is addictive to gamblers, who place bets every round, and a round can follow the previous in a few seconds or a few minutes or anything in between.  The fifteen pins have point values according to their starting positions.  They get knocked down by a high-energy top.  The players can bet on the round's final score, or on the final pattern of fallen pins or pins left standing. There's little time to think-- the pins and top are maglev'd back into place and the next round starts in just seconds.  The low gravity of the flyland makes the physics of the game possible on that scale.  It was long believed that it was impossible for the house to cheat, since the game was based on pure physics.  The flyland's owner did, however, get caught cheating.  He tracked the bets placed and used magnets just under the false surface of the flyland-- you'll notice it is a little thicker than most-- to influence the top to achieve the score least betted on that round.  Gamblers would watch each round by satellite, until this flyland's owner got caught cheating.  The governments took away his air-time.  The robotic flyland still operates, and illegal satellite images are still sent down for illegal gamblers, but the flyland's owner doesn't make any money from those activities so he wants his flyland back to stop them.  He's putting forth a tank and a sphere to do that, but really hopes you'll get hit by that top or a flying pin.";
		paryInformation.Push(strInformation_);

		strInformation_ = "BALD MOUNTAIN:  This flyland was created by the man who did the hostile takeover of the Hologramagic Corporation several decades ago.  The company's assets, his moral decrepitude and the content he broadcasts have made him the holocast industry leader.  His critics, because of that content, wrongly call him the Prince of the Power of the Air.  He mockingly responds that power is right, Hologramagic broadcasts almost a billion watts of power solar-system-wide, but no, he only WORKS for the Prince.  He doesn't understand that he is right.  To further mock his critics-- fooled yet again by the real Prince-- he says he built this flyland to be a tribute to the Prince.  He built 'Bald Mountain,' referring to the home of Chemabog, god (that is, demon) of the night in slavic mythology, as an excuse to create what was until recently the world's largest hologram.  Adding to the flyland's mystique, he built the fiery Pit of the demon at the root of the mountain, as per the myth.  He doesn't know that Chemabog accepted the invitation to take up residence and needs to be dismissed.  You can fly into the mountain-- just find the right corner-- so you've got the job.  You are going to need some help to dismiss a demon ]:-{ so watch for our help 0=-) within budget, of course.  Flares don't do ANYthing on that mission, so just save them until you need us and are close enough to signal us for help.  Speaking of flares, though, intended as more  mystique, the flyland was populated with mutant fire-eye bats.  They prey on Utopians.  They need to go too.  That mission flares can help with!  The trillionaires are sending no assets.  Too scared.  Rightly so.";
		paryInformation.Push(strInformation_);

		strInformation_ = "PYRAMID:  This flyland is very weird.  It is a vast pyramid, largest in the world thanks to modern technology and a-grav, though it cannot compare to the originals for engineering precision.  Its owner would have the world believe it is populated by the angry spirits of the so-called 'magicians of Egypt' that stood against Moses with their sorcery, who were eternally punished for their wickedness.  It isn't;  those people had the same shot at redemption every other Gentile got B.C., and took it.  The flyland's occupants are just highly illegal robots because they are not programmed with The Three Laws.  They are armed with ancient cutting weapons and know how to use them.  They've got to go...  They open the pyramid only at the full moon-- you can find their opening on the edge facing the moon-- and lure the Utopians in, where they murder them.  Their leader, 'the mage,' stands on the pinnacle and slaughters Utopians if it can.  It is armed with 'brimstone,' pellets of super-dense matter mined from near the core of the earth and weaponized because of its peculiar gravity effects.  You'll find you'll be recalibrating your a-grav rings frequently when you touch the pyramid or if the brimstone gets near you.  Otherwise you may hit the pyramid at high speed and die.  The pyramid tunnels are dark and disorienting.  Take a spotlight when you go in.  Don't forget about breadcrumbs!  It is a mystery to most why the flyland's owner built the pyramid.  Some know, and it is a very bad reason.  He isn't sending any trillionaire weapons; the mage would destroy them in a minute.  He just wants the Utopians dead and gone, which seems inevitable, and shakes his head at the threat you supposedly present.  Of course he doesn't know Who's backing you up.";
		paryInformation.Push(strInformation_);

		// Last real entry, index 19. After this push the list holds twenty items.
		strInformation_ = "BEEHIVE:  This flyland is owned by Mr. Dark, the industrialist who created most of the Solar System's robotic non-wheeled exploratory and mining vehicles.  He's a trillionaire leader against the Utopians, owned many flylands, and is now your most emphatic sworn enemy.  Dark created the robotic 'bees' of this flyland early in his career.  He was trying to make robots that emulated insects in every respect-- hence the big tree and flowers.   His plan was to find a way to circumvent the human-protecting Three Laws of Robotics so his machines could mine rapaciously.  His pious argument was, 'Nature supersedes The Three Laws, so if they think like real bees, who is Man that he can overstep Nature by forcing The Three Laws upon them?'  Dark lost the argument in court, and the bees are condemned to the flyland, though he vengefully secretly programmed them to attack the nearest cities.  That didn't work either.  They won't go far from their hive while its 'queen' inside 'lives.'  Be very careful, the bees are extremely protective of the hive and any intruder is aggressively attacked.  Mr. Dark wants his flylands back.  He very much wants to kill you and hopes his bees and spheres will do so.  Please recall that he owns the main Sphere factory-- he is launching an even dozen spheres to conquer the flyland.  How can you prevail against two hundred giant bees and twelve spheres?  Think about it...";
		paryInformation.Push(strInformation_);

		// The loop counter starts at the current count, which is 20, so the placeholders continue
		// the indices from there.
		intFlyland = paryInformation.length;

		// Pads the list up to exactly 100 entries, which here means 80 placeholders. With more
		// real entries above, fewer placeholders are added and the total stays 100. With 100 or
		// more real entries, none are added.
		for (; intFlyland < 100; intFlyland++) {
			paryInformation.Push("LOCKED:  Purchase the key for this group of flylands separately.");
		}
		// The information list returns object, and the 'as' cast gives a string. Every element
		// pushed is a string, so the cast succeeds for any index in 0 to 99.
		pstrInformation = (paryInformation[pintFlylandIndex] as String);

		// Requires an AudioSource on the same GameObject. FixedUpdate and the next two lines use
		// it without any null check.
		pausAudio = (gameObject.GetComponent(typeof(UnityEngine.AudioSource)) as UnityEngine.AudioSource);
		// Loads the clip named themesong from an Audio folder under a Resources folder. The 'as'
		// cast yields null if the asset is missing or is not an AudioClip.
		pausAudio.clip = UnityEngine.Resources.Load("Audio/themesong") as UnityEngine.AudioClip;
		// Playback starts at whatever volume the AudioSource already has. FixedUpdate then ramps
		// it toward pfltMusicVolume, because pbooMusicFade starts false.
		pausAudio.Play();

		// Builds pstrStory1 to pstrStory3. It must come before RectangleDefine, which sizes the
		// story content rectangles from these strings.
		StorySetup();
		// Computes all rectangles once, from the screen size at this moment. Nothing recomputes
		// them later.
		RectangleDefine();
	}

	/// <summary>
	/// Estimates the pixel height that strIn needs when wrapped at intWidth pixels. It adds up a
	/// fixed width per character, divides by the wrap width to count lines, and then adds
	/// intBorder. It does not wrap at word boundaries and does not break at newline characters, so
	/// the result is an approximation. Example: "Hi." gives 9 + 2 + 3 = 14 px. At a width of 800
	/// that is 14 / 800 = 0 full lines, plus 1 partial line, so 1 × 21 + border.
	/// </summary>
	public virtual int CalcHeightFromString (string strIn, int intWidth, int intBorder) {
		int intN;
		intN = 0;
		int intW;
		intW = 0;

		string strChar = null;
		var intWidthTotal_ = 0;

		// Walks the string one character at a time. An empty string skips the loop and leaves a
		// total of 0, which still gives one line below.
		for (intN = 0; intN < strIn.Length; intN++) {
			// Compares one-character substrings, so each character is matched against the table by
			// string equality.
			strChar = strIn.Substring(intN, 1);
			var strCase = strChar;
			// Per-character widths in pixels. Narrow marks such as space, '!' and "'" count 2, 'I'
			// counts 3, and wide capitals such as 'M', 'Q' and 'W' count 11 to 12.
			if (strCase == " ") {
				intW = 2;
			} else if (strCase == ",") {
				intW = 3;
			} else if (strCase == ".") {
				intW = 3;
			} else if (strCase == "?") {
				intW = 8;
			} else if (strCase == "!") {
				intW = 2;
			} else if (strCase == "'") {
				intW = 2;
			} else if (strCase == "A") {
				intW = 10;
			} else if (strCase == "B") {
				intW = 9;
			} else if (strCase == "C") {
				intW = 10;
			} else if (strCase == "D") {
				intW = 9;
			} else if (strCase == "E") {
				intW = 8;
			} else if (strCase == "F") {
				intW = 7;
			} else if (strCase == "G") {
				intW = 10;
			} else if (strCase == "H") {
				intW = 9;
			} else if (strCase == "I") {
				intW = 3;
			} else if (strCase == "J") {
				intW = 8;
			} else if (strCase == "K") {
				intW = 9;
			} else if (strCase == "L") {
				intW = 7;
			} else if (strCase == "M") {
				intW = 11;
			} else if (strCase == "N") {
				intW = 9;
			} else if (strCase == "O") {
				intW = 10;
			} else if (strCase == "P") {
				intW = 8;
			} else if (strCase == "Q") {
				intW = 11;
			} else if (strCase == "R") {
				intW = 9;
			} else if (strCase == "S") {
				intW = 8;
			} else if (strCase == "T") {
				intW = 9;
			} else if (strCase == "U") {
				intW = 8;
			} else if (strCase == "V") {
				intW = 9;
			} else if (strCase == "W") {
				intW = 12;
			} else if (strCase == "X") {
				intW = 8;
			} else if (strCase == "Y") {
				intW = 9;
			} else if (strCase == "Z") {
				intW = 8;
			} else if (strCase == "a") {
				intW = 8;
			} else if (strCase == "b") {
				intW = 7;
			} else if (strCase == "c") {
				intW = 7;
			} else if (strCase == "d") {
				intW = 7;
			} else if (strCase == "e") {
				intW = 6;
			} else if (strCase == "f") {
				intW = 4;
			} else if (strCase == "g") {
				intW = 8;
			} else if (strCase == "h") {
				intW = 6;
			} else if (strCase == "i") {
				intW = 2;
			} else if (strCase == "j") {
				intW = 4;
			} else if (strCase == "k") {
				intW = 6;
			} else if (strCase == "l") {
				intW = 3;
			} else if (strCase == "m") {
				intW = 9;
			} else if (strCase == "n") {
				intW = 6;
			} else if (strCase == "o") {
				intW = 8;
			} else if (strCase == "p") {
				intW = 6;
			} else if (strCase == "q") {
				intW = 7;
			} else if (strCase == "r") {
				intW = 4;
			} else if (strCase == "s") {
				intW = 7;
			} else if (strCase == "t") {
				intW = 4;
			} else if (strCase == "u") {
				intW = 6;
			} else if (strCase == "v") {
				intW = 7;
			} else if (strCase == "w") {
				intW = 9;
			} else if (strCase == "x") {
				intW = 6;
			} else if (strCase == "y") {
				intW = 7;
			} else if (strCase == "z") {
				intW = 7;
			} else {
				intW = 8;
			}
			// Running total of the estimated rendered width of the whole string as a single line.
			intWidthTotal_ = intWidthTotal_ + intW;
		}
		// Both operands are int, so the division truncates, and the +1 counts the last partly
		// filled line. Example: a total of 1700 px at a width of 800 gives 1700 / 800 = 2, plus 1
		// = 3 lines. A total of exactly 1600 also gives 3, so an exact multiple still gets one
		// extra line.
		var intLines = intWidthTotal_ / intWidth + 1;
		// Each line is pintFontHeight tall, plus a single border value. With 3 lines and a border
		// of 2, that is 3 × 21 + 2 = 65 px.
		var intHeight_ = intLines * pintFontHeight + intBorder;

		// Keeps the height at least one line plus the border, the same value the line count gives
		// for an empty string.
		if (intHeight_ < pintFontHeight + intBorder) {
			intHeight_ = pintFontHeight + intBorder;
		}
		return intHeight_;
	}

	/// <summary>
	/// Runs at the physics rate, where Time.deltaTime reports the fixed step. The volume therefore
	/// changes by a quarter per second of game time, whatever the frame rate. With a 0.02 s step,
	/// each call moves it by 0.005, so going from 0.25 to 0 takes 50 steps, about one second.
	/// </summary>
	public virtual void FixedUpdate () {
		// The fade direction follows pbooMusicFade on every call. Closing the story in the middle
		// of a fade reverses it from the current volume instead of jumping.
		if (pbooMusicFade) {
			if (pausAudio.volume > 0) {
				// The last step can take the value slightly below zero. The next call then lands
				// in the else branch and sets it to exactly 0.
				pausAudio.volume = pausAudio.volume - UnityEngine.Time.deltaTime / 4;
			} else {
				pausAudio.volume = 0;
			}
		} else {
			// Ramps up when pbooMusicFade is false, including right after Start. A volume that
			// starts at 0 reaches 0.25 in about one second.
			if (pausAudio.volume < pfltMusicVolume) {
				// May overshoot by less than one step, for example 0.248 + 0.005 = 0.253.
				pausAudio.volume = pausAudio.volume + UnityEngine.Time.deltaTime / 4;
			} else {
				// Snaps to the target whenever the volume is at or above it. This clears any
				// overshoot and also brings a higher starting volume down.
				pausAudio.volume = pfltMusicVolume;
			}
		}
	}

	/// <summary>
	/// Unity can call this several times per frame for layout and input events. Each call draws
	/// exactly one of the two windows, so the splash and the story never appear together.
	/// </summary>
	public virtual void OnGUI () {
		var intX = 0;
		var strScrollBarLabel = string.Empty;

		if (pbooStory) {
			// Window id 1 with OnGUIStory as its content callback. The returned rectangle is
			// stored back so the window keeps the position that Unity reports.
			prctStoryBackground = UnityEngine.GUI.Window(1, prctStoryBackground, OnGUIStory, "The story is in three blocks.  Use the mouse scroll wheel or drag the sliders on the right to read.  RIGHT-mouse-click when done with the story.");
		} else {
			// Window id 0 with OnGUISplash as its content callback. The title names the selected
			// level through pstrFlylandName, which Start has to set before the first OnGUI.
			prctBackgroundSplash = UnityEngine.GUI.Window(0, prctBackgroundSplash, OnGUISplash, ("The Flyland Wars: Counterattack of the Trillionaires.  Try to rescue the Utopians on the flyland named " + pstrFlylandName));
		}
	}

	/// <summary>
	/// Draws the splash window's content. intID is the window id that GUI.Window passes in, and
	/// this method does not use it. Button positions are relative to the window, and the window
	/// sits at the screen origin.
	/// </summary>
	public virtual void OnGUISplash (int intID) {
		// Setting both flags at once switches OnGUI to the story window on its next call and
		// starts the music fading in FixedUpdate.
		if (UnityEngine.GUI.Button(prctStoryButton, "Read the story")) {
			pbooStory = true;
			pbooMusicFade = true;
		}
		if (UnityEngine.GUI.Button(prctGoToTheFlylandButton, "Go to the Flyland")) {
			// Loads the scene whose name is the level index written as a number. For example,
			// index 3 loads the scene "3", so the build needs a scene with each such numeric name.
			UnityEngine.Application.LoadLevel(pintFlylandIndex.ToString());
		}
		// Application.Quit ends a built player. In the editor the call has no effect.
		if (UnityEngine.GUI.Button(prctQuit, "Quit the Game")) {
			UnityEngine.Application.Quit();
		}
		// Drawn last, inside prctInformation. That rectangle's height was derived from this same
		// text in RectangleDefine.
		UnityEngine.GUI.Label(prctInformation, pstrInformation);
	}

	/// <summary>
	/// Draws the three stacked story panes and watches for the input that closes the story. intID
	/// is the window id and is not used.
	/// </summary>
	public virtual void OnGUIStory (int intID) {
		string strLabel = null;

		// BeginScrollView returns the new scroll offset, which is stored so the scrolling
		// persists. The content rectangle prctStoryText1 is taller than the viewport when the text
		// is long, which is what makes the pane scroll.
		pvc2ScrollView1 = UnityEngine.GUI.BeginScrollView(prctStoryViewport1, pvc2ScrollView1, prctStoryText1);
		// TextArea returns the possibly edited text, and storing it keeps any typing for the rest
		// of the session. The content height was measured once, so edits do not resize the pane.
		pstrStory1 = UnityEngine.GUI.TextArea(prctStoryText1, pstrStory1);
		// Each BeginScrollView has to be closed by a matching EndScrollView before the next pane
		// begins.
		UnityEngine.GUI.EndScrollView();

		pvc2ScrollView2 = UnityEngine.GUI.BeginScrollView(prctStoryViewport2, pvc2ScrollView2, prctStoryText2);
		pstrStory2 = UnityEngine.GUI.TextArea(prctStoryText2, pstrStory2);
		UnityEngine.GUI.EndScrollView();

		pvc2ScrollView3 = UnityEngine.GUI.BeginScrollView(prctStoryViewport3, pvc2ScrollView3, prctStoryText3);
		pstrStory3 = UnityEngine.GUI.TextArea(prctStoryText3, pstrStory3);
		UnityEngine.GUI.EndScrollView();

		// Fire2 is the input the window title describes as a right mouse click. Clearing both
		// flags returns to the splash window and lets FixedUpdate bring the music back up. The
		// scroll offsets are kept, so reopening the story shows the same positions.
		if (UnityEngine.Input.GetButtonDown("Fire2")) {
			pbooStory = false;
			pbooMusicFade = false;
		}
	}

	/// <summary>
	/// Lays out both windows from the current screen size and the measured text. It needs
	/// pstrInformation and the three story strings to be set, which is why Start calls it last.
	/// </summary>
	public virtual void RectangleDefine () {
		// The story content is narrower than the viewports by one border width. On an 800 px
		// screen it is 800 − 24 = 776 px, against viewports of 784 px.
		var intStoryWidth_ = UnityEngine.Screen.width - pintFontBorder * 3;

		// Screen midpoint as floats. On an 800 × 600 screen this is (400, 300).
		pvc2MM.x = UnityEngine.Screen.width / 2f;
		pvc2MM.y = UnityEngine.Screen.height / 2f;
		// Full width, with a height from the information text wrapped at the screen width. The
		// border argument is 2 × 21 + 8 = 50 px, which leaves room for the title and the button
		// row above the text. Example: 5000 px of text on an 800 px screen gives 5000 / 800 = 6,
		// plus 1 = 7 lines, so 7 × 21 + 50 = 197 px.
		prctBackgroundSplash = new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, CalcHeightFromString(pstrInformation, UnityEngine.Screen.width, 2 * pintFontHeight + pintFontBorder));
		// Left button at x = 8, y = 21, 152 px wide and 29 px tall (one line plus one border).
		prctStoryButton = new UnityEngine.Rect(pintFontBorder, pintFontHeight, pintFontWidth * 19, pintFontHeight + pintFontBorder);
		// The x offset is half the width, 9 cells out of 18, so the button is centered on the
		// midpoint. On an 800 px screen it spans x = 328 to 472.
		prctGoToTheFlylandButton = new UnityEngine.Rect(pvc2MM.x - 9 * pintFontWidth, pintFontHeight, pintFontWidth * 18, pintFontHeight + pintFontBorder);
		// Right-aligned with an 8 px margin. On an 800 px screen, x = 800 − 112 − 8 = 680, so the
		// button ends at 792.
		prctQuit = new UnityEngine.Rect(UnityEngine.Screen.width - 14 * pintFontWidth - pintFontBorder, pintFontHeight, 14 * pintFontWidth, pintFontHeight + pintFontBorder);
		// Starts three lines down, at y = 63, and fills the rest of the splash window's height.
		// With the 197 px window from the example, that leaves 197 − 63 = 134 px.
		prctInformation = new UnityEngine.Rect(pintFontBorder, pintFontHeight * 3, UnityEngine.Screen.width - 2 * pintFontBorder, prctBackgroundSplash.height - pintFontHeight * 3);

		// The story window covers the whole screen, so the splash window is hidden while the story
		// is shown.
		prctStoryBackground = new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height);
		// Story content is measured at the content width with a 2 px border. All three panes share
		// one width, so only their heights differ.
		prctStoryText1 = new UnityEngine.Rect(0, 0, intStoryWidth_, CalcHeightFromString(pstrStory1, intStoryWidth_, 2));
		prctStoryText2 = new UnityEngine.Rect(0, 0, intStoryWidth_, CalcHeightFromString(pstrStory2, intStoryWidth_, 2));
		prctStoryText3 = new UnityEngine.Rect(0, 0, intStoryWidth_, CalcHeightFromString(pstrStory3, intStoryWidth_, 2));
		// Each viewport is a third of the screen height minus 2 px, using integer division. On a
		// 600 px screen that is 198 px, with the first pane starting one line down at y = 21.
		prctStoryViewport1 = new UnityEngine.Rect(pintFontBorder, pintFontHeight, UnityEngine.Screen.width - pintFontBorder * 2, UnityEngine.Screen.height / 3 - 2);
		// Rect is a struct, so this assignment copies the value. Changing y on the next line moves
		// only the second pane.
		prctStoryViewport2 = prctStoryViewport1;
		// The second pane starts 2 px below the first. With 198 px panes the tops are at 21, 221
		// and 421.
		prctStoryViewport2.y = prctStoryViewport1.y + prctStoryViewport1.height + 2;
		prctStoryViewport3 = prctStoryViewport1;
		// The third pane follows the second with the same 2 px gap, and keeps the first pane's x,
		// width and height from the copy.
		prctStoryViewport3.y = prctStoryViewport2.y + prctStoryViewport2.height + 2;
	}

	/// <summary>
	/// Splits one ordered list of story paragraphs into the three blocks shown in the story panes.
	/// It appends to pstrStory1 and must run once, before RectangleDefine. A second call would
	/// repeat block 1, while blocks 2 and 3 would be reset.
	/// </summary>
	public virtual void StorySetup () {
		var intN = 0;
		var intFont = -1;
		string strLine = null;
		string[] aryStory_ = null;

		// Fixed size of 44. The real paragraphs take the first 41 slots and the rest are filled
		// with blank padding lines further down.
		aryStory_ = new string[44];

		// intFont starts at -1 and is incremented before each store, so the two title lines land
		// at indices 0 and 1 and each paragraph takes the next index.
		intFont++;
		aryStory_[intFont] = "                                                                The Flyland Wars\n";
		intFont++;
		aryStory_[intFont] = "                                                  Counterattack of the Trillionaires\n";
		intFont++;
		// Paragraphs begin with a tab and have no trailing newline. The splitting loops below add
		// one newline after each entry.
		aryStory_[intFont] = "\tThree generations ago the habitable solar system was completely colonized by Earthlings.  All the other rock planets-- Mercury, Venus, Mars and the planetoid Pluto-- and all of their moons, of which there are dozens, plus hundreds of asteroids, had domed cities growing up on them like crystalline warts.  Mining 'The Rocks,' as they were called, was the main purpose for colonizing them, of course.  Not one of them was pleasant to live on, though all were uniquely beautiful.  Only Earth, placed perfectly, miraculously, in an orbit around Sol that could sustain carbon-based life, was pleasant.  Most people-- billions of them-- still stayed on that perfect planet, and drove the economy of the whole solar system.  But a billion more people had taken to space, most in small hydrogen-fueled spacecraft resupplied on the fly by solid-fuel robotic fetcher rockets launched from Luna that could cross the whole solar system in a month.  And it was a good thing that those spacemen dared to go into the Solar System, because they returned to Earth and sold to a needy world the vast mineral wealth of the rock planets, moons and asteroids.  Some of those spacemen, and some of those Earthlings that supported the spacemen, became immensely wealthy in the process.";
		intFont++;
		aryStory_[intFont] = "\tOne such Earthling, Lonar Utop, once an engineer at Spaircecraft, Inc., makers of the first and widest-selling hydrogen spacecraft, had gone off on his own to form a start-up company based on an idea he had.  He knew that every element has a resonance disaster frequency.  Bombarded at a particular precise frequency by a force, be it sound waves or particle-beam pulses or photons or quarks, the element absorbs most of the MC squared energy that strikes it and cannot dissipate the energy-- so the element decoheres.  With a bang.  Utop liked to say his idea was to make his fortune using the opera singer and the crystal goblet phenomenon, writ large.  He soon began to wonder if it was only elements that were subject to resonance disaster.  He began to research the application of cohesive light energy, using a LASER that described a plane segment, to see if he could affect gravity itself.  As every school child now knows, he succeeded beyond his wildest dreams.  His plane segment LASER reduced gravitational force 'above' it to chaos.  Gravity had only human-controlled effect on objects just above the plane segment.";
		intFont++;
		aryStory_[intFont] = "\tOf course his inventions revolutionized the whole Solar System.  Giant spacecraft, able to transport much more of the mineral wealth from The Rocks, could be driven, almost for free and at greatly increased speeds, using the vectored LACK of the otherwise all-permeating gravitational force of Sol.  Lonar Utop, keeping tight control of his invention's secret as long as he could, which was over a decade, became the first trillionaire in the solar system because a-grav was used everywhere, for almost every kind of transportation as large or larger than a train locomotive.";
		intFont++;
		aryStory_[intFont] = "\tHe was also one of the solar system's more eccentric inhabitants.  Some say that his name was prophetic, others that his name actually affected his life-choices.  Lonar Utop didn't like to be around people.  He felt sorry for them, for one thing.  'Why,' he often wondered in his writings, 'can people not get control of their surroundings?'  His critics devolved his name into 'Loner,' naturally.  He created the first anti-gravity flyland just so he could be alone on the overcrowded planet Earth.  That was his first attempt at utterly controlling his environment.  Half a kilometer square, his flyland sat two kilometers above the equator in the middle of the Pacific Ocean as if it were grounded on bedrock, powered by the infallible gravity of Earth, yet defying that same gravity.  Utop  invited a few hundred very wealthy elitists to live with him on his flyland, 'in perfect control' of everything.  They even turned down the gravity of the flyland a little, so that they could live longer and in more freedom from the aches and pains brought on by age.";
		intFont++;
		aryStory_[intFont] = "\tAgain, it was inevitable that the inhabitants of Utop's flyland be called Utopians.  But more than that, led by Utop himself, they tried really hard to make their flyland an actual utopia.  Utop wanted it to be a shining example for all 'lesser' earthlings to get control of their surroundings.  Most 'lesser' earthlings were disenchanted with Utop's philosophy.  There was a decade-long war of words between Utop's elitists and the world's public-- those who cared what he thought, anyway.  But pretty much the whole world sooner or later became pretty tired of him and his elitists.  'Give ME a trillion solars and see if I don't control my surroundings better!' was the popular sentiment.  Angry that his messianic message of 'complete control' was being scorned, Utop decided to leave the 'squalid planet' altogether.  ";
		intFont++;
		aryStory_[intFont] = "\tOf course there were other factors that affected his decision to leave also.  Sinful human nature among the elitists had pretty much spoiled the utopia, as it had every other utopian attempt in history.  We can summarize the excesses of the elitists with the word, 'Gomorrah.'  Utop feared that the reality of his failed utopia would become known to his critics while he lived and embarrass him terribly.  But the main problem he faced was overcrowding.  Thanks to the paradisical lowering of gravity on the flyland, he had two generations of people he didn't like anymore living with him, and he couldn't get rid of them.  They were too weak to live in normal Earth gravity!  Utop decided to pack the whole bunch of them off to a gargantuan space station he bought with a healthy chunk of his fortune.  He placed the space station in orbit around the sun, directly opposite the earth, as a gesture of disdain for the planet.  He made the space station, named Utopia Lonar, so luxurious, so technically advanced and so beautiful that in the end he succumbed to the temptation to live there himself.  Lonar Utop died alone in his palatial room of his space station, a cranky, crabby, critical old man with more useless money than anybody since Solomon.";
		intFont++;
		aryStory_[intFont] = "\tMeanwhile, back on Earth, Utop's flylands were becoming popular toys for the very extraordinarily rich.  Half a kilometer square, they could carry any load devised by the human mind that could be packed into such a large area, because the whole load could be rendered weightless.  A flyland is only two meters thick.  Enclosed within it is a planar device that continuously disrupts local gravity, allowing only a human-determined amount to affect objects on, over or very near to the flyland.  Because a flyland is fundamentally a toy, the trillionaires of the solar system who could afford one used their imaginations to surface their flylands.  It is amazing, the excesses unlimited wealth can cause a human mind to come to.";
		intFont++;
		aryStory_[intFont] = "\tA generation after Lonar Utop invented a-grav, the solar system had not improved on it much.  There was this kid-- and yes, I mean you, my friend-- who squandered a brilliant mind on computer games until suddenly this fascination with a-grav set in.  You have said in interviews that you were always interested in anti-gravity technology because it had revolutionized the whole Solar System, but you really got fired up when you came across an idea postulated at the dawn of the space age in the twenty-first century by, of all people, a computer game creator.  That crackpot observed that two or more gravitational constants, like Earth's and Sol's, both in motion relative to each other, must apply changing and therefore adjacent or opposing forces to all objects within their overlapping gravitational fields.  He went on to create 3D computer games without bothering to explain in depth how his first-person-shooter's anti-gravity vehicle actually got around.  But that got you to wondering if you could, in fact, 'mess around' with more than one gravitational body at a time, with the intended purpose of actually powering a vehicle in an ever-changing vector.  That would be a big improvement over Utop's clunky old one-way-only planar a-grav junk, you said.  It seems you were right.  Through hard work and hard thinking-- that is, occasionally foregoing your beloved computer games for which you were so famous at winning-- you proved it!  And not only proved it, you formed an application sciences company and implemented it so that it became a propulsion system of limitless energy!";
		intFont++;
		aryStory_[intFont] = "\tThe MARBLE (and even you have sheepishly admitted you force-fitted the words 'Motion Activated Round Battlecraft, Limitless Energy' to the acronym because you loved the Marble Madness 2525 computer game so much) used a-grav technology not even Lonar Utop had dreamed of.  You turned the gravities of separate celestial bodies, in this case Sol's, Earth's and Luna's, into a propulsion system of limitless energy!  You called this limitless energy Motion Activation.  It works by using a-grav to turn off the gravity of all constants but that force pulling in the direction you wish your vehicle to go.  One small portion of the sun's great gravity, as an example, can tow you on an explicit vector at an explicit speed while the Earth and all other gravitational forces are powerless to stop you.  You use the exact opposite gravitational force to pull on another, inner vehicle, both vehicles necessarily perfectly round, so that while one rolls toward the first force, the other keeps the pilot upright and oriented by rolling toward the second force at an equal and opposite speed.  Onboard computers stay busy.  For example, acceleration is limited so that the pilot, a biological entity, doesn't smear up the inner portion of the vehicle.  The MARBLE you invented became the ultimate all-terrain vehicle.  It could 'roll' up a vertical wall.  It could even fly, with an assist from a consumable fuel to help power-boost the a-grav centripators.  This was all huge news to everyone.  Your face was still on the container of the latest 'Solar System Science Hologramagazine' when you were contacted by some of the wealthiest men in the Solar System about the Utopian problem.";
		intFont++;
		aryStory_[intFont] = "\tLonar Utop's Utopia Lonar utopia had collapsed.  Ironically, a spacecraft arriving from Earth carried in someone with an exotic disease Utop's medical people had somehow failed to inoculate the Utopians against.  The disease ravaged the space station.  The surviving Utopians had to leave.  But to go where?  There were tens of thousands of them by this time.  The pods on the space station had quadrupled over the years, and it was still overcrowded.  The Utopians had kept the gravity low, so they couldn't physically come to Earth uncrippled, which planet their culture pretty much despised anyway.  None of the colonies around the Solar System wanted them or could support them.  There really was only one solution for them, and they took it.  They invaded Earth, and took over its 99 flylands.";
		intFont++;
		aryStory_[intFont] = "\tUtopian planar a-grav had advanced to the point where they could actually build it into vehicles smaller that earthbound locomotives.  They'd built a fleet of warcraft over the years, mostly to repel the ever-increasing hoards of space pirates that constantly attempted to loot their vast wealth, since they still mostly controlled the a-grav industry.  They quickly converted their a-grav 'tanks,' armed with the awesome Blastar, along with other more exotic weapons of war, to fight on flylands.";
		intFont++;
		aryStory_[intFont] = "\tThe technology of the flylands was distrusted by virtually all of the Earth's governments.  Should one plummet to earth, it could literally flatten a small town, or shatter the center of a cosmopolitan center.  Flylands were forbidden across the earth's airspace except over the oceans.  Each flyland was, is, assigned an island-free meridian over which it must hover.  It can slide up and down its meridian as its owner pleases in order to optimize its weather conditions.  Since the assigned meridian is always over international waters of an ocean, far from any land, it is also not governed by any nation's government, or by international law.  The trillionaires often used this lawlessness to their own advantage, usually to the regret of the governments whose laws they ignored.  ";
		intFont++;
		aryStory_[intFont] = "\tIn turn, the governments of the world ignored the plight of the trillionaires when the Utopians invaded their flylands.  The trillionaires could not buy enough weaponry to repel the high-tech Utopians because the governments COULD forbid their residents from selling armament to the trillionaires, and passed many an adamant law accordingly.  In any case the Utopians argued that their leader, Lonar Utop, had invented the flylands in the first place and had not sold the patents, so the flylands were really theirs, not the trillionaires'.  The governments shrugged and let them invade.  The Utopians' invasion, The Flyland War, soon to be known as The First Flyland War, was an unmitigated success, and all the trillionaires were booted off their own flylands.  And that was that.";
		intFont++;
		aryStory_[intFont] = "\tThat is never that with trillionaires until they have their own way, as long as money talks.  They came to you with a plan, and a towering pile of money.  They understood the potential of your MARBLE.  It was an ATV, not really a battlecraft at all, that was a marketing ploy, so you weren't forbidden to sell a bunch of them to the trillionaires.  But it COULD be converted to a battlecraft, once sold.  The trillionaires offered you said tower of money if you'd use your technology to liberate their flylands for them.  They agreed to pay you to figure out how to turn the MARBLE into an actual battlecraft.  Then they'd buy a bunch of them and convert them themselves.";
		intFont++;
		aryStory_[intFont] = "\tHowever, things did not exactly go according to plan.  To get your MARBLE to work as a battlecraft, you had to buy some extremely costly ttanio-einsteinium alloy.  You also had to install another invention, a magnesium pellet projector-- not surprisingly also conceived of by that long-ago computer game programmer, probably because he was too lazy to create a 3D projectile other than a sphere, which was a geometric primitive mesh used in his Unity3D software.  (This was before Unity3D took over the 3D world, but they were working on it.)  Nonetheless, that weapon made sense!  Magnesium pellets burn at intense heat which puddles metal in milliseconds.  Getting hit by a dozen pellets or so encourages folks on even the most durable machines to abandon ship in a hurry.  Nobody gets hurt except maybe from panic.  The magnesium pellets suited you personally.  You don't kill people, for money or otherwise.  They get out and walk, though, when your magnesium pellets melt their machinery's workings to goo.  ";
		intFont++;
		aryStory_[intFont] = "\tWeaponizing the MARBLE took lots and lots of money to develop.  By the time you got your MARBLE to be a working battlecraft, and working wonderfully, you'd burned through the whole R & D budget and only had a single battle-ready prototype MARBLE.  It was time to negotiate a new contract.";
		intFont++;
		aryStory_[intFont] = "\tThe trillionaires agreed to pay you to take your prototype to war.  There was no law against that.  You just couldn't sell it to them to take to war.  You negotiated a pay-as-you-win agreement.  The owner of each flyland would pay you a billion solars once the flyland was liberated.  The owner would also provide your MARBLE pilot the resources required to liberate that flyland, delivered as needed during the battle via Globular Energized Matter gems, where (for other readers than yourself who live under a rock and don't know this), the space is removed from atoms.  Matter is later reconstructed by the onboard pico-processors from compressed lattices of atomic material (neutrons, protons, electrons).  GEMs are used for remote distribution; that is, they are used to distribute materiel throughout the Solar System. They are pretty pirate-proof.  Nobody can even see them without a decoder which makes them seem to shine in different colors.  They are shot at more than 0.1C toward some destination and can traverse the whole Solar System in about twenty-one days.  They're expensive, though, which is why you needed the trillionaires to finance and provide them to the flylands as needed.  The MARBLE was already designed to collect required resources by rolling over them.  You had to retrofit it to pick them up in GEM format, like collecting shiny jewels in some cheesy 20th Century computer game.";
		intFont++;
		aryStory_[intFont] = "\tOnce again, things did not exactly go according to plan.  You searched the world over for the best possible pilot for your MARBLE.  Only a few people were willing to face the Utopian tanks and other exotic weapons, because the Utopians had no compunctions about killing inferior Earthlings, like, say, MARBLE pilots, to keep their captured flylands and survive.  Even fewer potential pilots had the skills to competently run the simplified controls of the MARBLE, which were designed for the quick reflexes and intuitive response time of a seasoned computer game player.  When the search was over, you'd found your pilot, though.  It was you, a world-class gamer who was highly motivated to win this Second Flyland War, and who knew the MARBLE inside-out.  So you went to war, all alone, with your MARBLE and the promise that the trillionaires would keep you supplied.  ";
		intFont++;
		aryStory_[intFont] = "\tThat's when you discovered that there's nobody more stingy on the planet than someone who can't stand to cut into his vast fortune.  You barely ever got the promised resources you needed when you needed them, and they were never plentiful.  Worse, more than a few trillionaires told you they'd gotten their flyland back, thanks to you, and really, what were you going to do about it if they didn't pay you the billion?  Use your MARBLE on them?  You didn't kill people, remember?  That happened so much that, while you'd done the impossible and seemed to be ready to win the Flyland Wars by destroying almost all of the Utopian armament, you'd somewhere along the line started to rethink your position on this war.  The Utopians, arrogant elitists now as they had always been before, were still people, homeless people who could not survive anywhere in the Solar System EXCEPT on a flyland.  Meanwhile, the trillionaires were a bunch of intensely greedy people who had promised you incredible wealth but had pretty much cheated you on the deal.  What was the right thing to do here, you wondered.  Have mercy on those needing mercy, or have vengeance on those who had deprived you of something you'd greedily coveted?";
		intFont++;
		aryStory_[intFont] = "\tIt seemed like a no-brainer to a brain like yours.  BOTH.  Do both.  Have mercy on the Utopians by letting them take back the flylands, and have revenge on the trillionaires by letting the Utopians win The Second Flyland War.  Though the Utopians were nearly weaponless now because of you, they were still on the flylands.  You could just call it quits, use the several billion you had collected to keep your company going, and kiss off the greedy, rotten trillionaires.  That would work!";
		intFont++;
		aryStory_[intFont] = "\tIt did work, for awhile.  The Utopians redistributed their last remaining weaponry among the flylands, used their unbelievable wealth to buy a few more from outworlders who did not have to regard Earth's international laws, and prepared to defend their places on the flylands against the inevitable counterstrike of the trillionaires.  Many of the flylands were just terrible for self-sufficient survival, but the Utopians all shared among themselves.  It tempered their ill-will toward Earthlings when charitable donations came flooding in from all over the planet.";
		intFont++;
		aryStory_[intFont] = "\tAn angry trillionaire, however, is a terrible enemy.  You now had almost a hundred angry trillionaires as enemies.  You didn't stand a chance.  They trumped up a lot of complaints about MARBLE safety and bribed a lot of people to win a lot of lawsuits against you.  They took your company away, and they took your MARBLE away...";
		intFont++;
		aryStory_[intFont] = "\tYou were on the streets, figuratively speaking.  You had three assets remaining.  First, you had a few dozen million solars stashed away for emergencies, which this loss of your company and your product surely qualified for.  Second, you had a small group of loyal scientists and other former employees you could call on for new research and development.  Third, you had a dozen metal rings of various diameters, the product of an absolute top-secret enterprise the trillionaires knew nothing about.  No one did, except the aforementioned small group of friends.  The rings fit perfectly around your forehead, neck, chest, waist, upper arms, forearms, lower thighs and ankles.  They were shiny silver, very pretty.";
		intFont++;
		aryStory_[intFont] = "\tThe trillionaires used their powerful influence to cause the governments of the world to become suspicious of the Utopians.  They cited the recent war and described the dread effectiveness of the tanks.  In fact they weren't very effective at all, but telling the truth was not on the trillionaires' agenda at the moment.  They persuaded the governments that the Utopians could turn those weapons on the nations of the earth in a crippling surprise attack from on high, and might actually conquer the world.  The truth was, of course, that the militaries of those nations could obliterate all the flylands and all the Utopians between their tea and crumpets, or whatever.";
		intFont++;
		aryStory_[intFont] = "\tIn any case, the trillionaires prevailed upon the governments to demand that the Utopians surrender their weapons in exchange for recognition as a nation without borders.  That would afford them the world's protection.  There was one exception to that protection, as there was to the offered protection of any other nation on Earth.  Should civil war break out among the Utopians, no other government would support or protect any faction among the Utopians.";
		intFont++;
		aryStory_[intFont] = "\tThe Utopians were very reluctant to surrender their weapons.  Civil war was impossible, of course, but they wanted and needed recognition as a nation, and they were in mortal fear of the trillionaires and wanted restraints against them.  Reluctantly, very reluctantly, the Utopians agreed to trade their weaponry for world citizenship.  Their remaining tanks were carted away, and a new nation named Flylands of Utopia came into being.  Their flag bore 99 squares.  They were safe.";
		intFont++;
		aryStory_[intFont] = "\tRight.  The confiscated tanks went straight to the factory of one Mr. Damien Dark, the trillionaire responsible for most of the machinery used for exploring The Rocks, and a great deal of the mining equipment as well.  That is, his company was very competent.  His people went to work to duplicate the tanks down to the tiniest detail.  Then they simulated battlescars on the bogus Utopian tanks and painted either of two insignias on them.";
		intFont++;
		aryStory_[intFont] = "\tDark's company, along with a few others, had already replicated your battle-ready MARBLE many, many times over, titanio-einsteinium and all.  They added a twist, though.  Their 'spheres,' they called them, were robot-controlled instead of human-piloted.  That left room for much more ammunition than your human-piloted MARBLE could carry.  Plus the spheres could accelerate and turn faster, and fight with reckless abandon, since there was no human to withstand g-forces or to fear for his life while in combat.  The spheres were painted all kinds of colors so they could not be identified as belonging to anybody in particular.  They are formidable weapons, and there are hundreds of them.  Had any of this been known to the Utopians, they wouldn't have been feeling safe at all.";
		intFont++;
		aryStory_[intFont] = "\tThat's where I come in.  I work for a secret agency you've never heard of.  You'll have to trust me on this, but we're the good guys.  We're a whole pack of good guys, and we're very interested in you because of your mercy toward the Utopians.  Our Boss likes that sort of thing.  I've written this long review of the Flyland Wars to prove to you that I have a lot of information.  Like that bit about the pretty silver rings.  I'm not supposed to know about that.  You're rightly wondering how I do.";
		intFont++;
		aryStory_[intFont] = "\tWith my information I also have a lot of insight into your part, the trillionaires' part and the Utopians' part in those wars.  I need to establish my credentials fast because I have to persuade you that The Third Flyland War is coming soon.  Those two insignias that the trillionaire Mr. Dark is putting on the tanks are both Utopian.  The plan is to convince the world untruthfully that the coming counterattack of the trillionaires is just a civil war between Utopian factions.  The world will not intervene in what they believe to be a civil war so the trillionaires can quickly overwhelm the weaponless Utopians, wipe out every man, woman and child of them, and dump them in the sea.  The bogus tanks are supposed to make the world believe the Utopians retained tanks against the agreement, so their world citizenship will be revoked even though they are all deceased.  Ownership of the flylands will then be returned to the trillionaires.";
		intFont++;
		aryStory_[intFont] = "\tThere is only one thing wrong with this admittedly brilliant master plan of the trillionaires.  It doesn't take you and your pretty silver rings into account.  I know what those rings are, though this breach of security must horrify you.  You took anti-gravity another quantum-leap forward.  Your MARBLE revolutionized a-grav by using a sphere instead of a plane.  Now you are using a torus instead of a sphere.  The rings on your head and neck and chest and waist and limbs can make you fly with incredible maneuverability and at any speed you want.";
		intFont++;
		aryStory_[intFont] = "\tYou've got yourself a spacesuit, which gives you oxygen at high altitudes and underwater, is comfortable in the chill of the sky when you're not near a climate-controlled flyland, is highly fireproof, can dissipate small impacts to your body, and can automatically inject you with the appropriate drug or drugs to heal any minor wound you take.  It has a clever invention in the eye-shield where you can switch from regular to infrared to night vision.  Best of all, you've got some new magnesium pellets.  They're way smaller than the ones you invented for the MARBLE, being about the size of baseballs, because you want to throw them or drop them by hand.  You can't fly with any electronics except a wrist homing compass, so there's no fire-control or flare-launching system.  You have to eyeball it.  But your new flares are way hotter than the spheres'.  What's more, you've come up with a way to automatically fetch flares into your pouch using an a-grav version of the old-time fetcher rockets.  That makes your pouch bottomless-- you won't run out of ammo, even underwater, and you don't have to give resupplying a thought.";
		intFont++;
		aryStory_[intFont] = "\tLike I say, I have information.  I won't tell anybody about your rings until you do, okay?  But with information comes insight, as I've said.  The Utopians consider you their best Earthling friend.  You must warn the Utopians right away that they must take cover, underground if possible, since some flylands have soil.";
		intFont++;
		aryStory_[intFont] = "\tOh, that reminds me-- the trillionaires' bogus tanks have the Solar System Armed Forces' new gravity anomaly detectors on them that can ferret out any human on or near a flyland.  Even while you're flying, a GAD steers a tank to aim its terrible forward-shooting Blastar at you.  As before, NEVER get in front of a tank, at ANY distance!  F.Y.I, when this Third Flyland War is over, we'll use those GADs on the bogus tanks to prove the trillionaires, not the Utopians, built them.  The trillionaires are counting on the self-destruct feature of the original tanks to hide that little forensic detail should a tank be captured, and it will be their undoing.  The GADs are, after all, on the tanks so the tanks can find and exterminate the Utopians.  Juries won't like that.";
		intFont++;
		aryStory_[intFont] = "\tGADs are too bulky for spheres to carry, so all the spheres can do is hunt for you using image processing.  That is, they have to 'look' for you.  You don't give off a heat signature, thanks to your spacesuit, so the enemy cannot detect you by IR.";
		intFont++;
		aryStory_[intFont] = "\tAnyway, you have to warn the Utopians about the counterattack of the trillionaires right away.  And then you have to defend them.  I know you've rather hopelessly put together the spacesuit and the flares just in case one flying person can help a new nation of unhappy people, but I imagine you never thought you'd have to fight a variation of your own MARBLE, especially with nothing between you and their fireballs but a skin-tight spacesuit and twelve pretty silver a-grav rings!  It must be terrifying.";
		intFont++;
		aryStory_[intFont] = "\tJust fight hard, and fight skillfully.  The tanks and spheres are unmanned, so feel free to fry them!  Don't be too terrified.  Remember one thing when you're feeling dead.  My Boss once said in a very well known Book, 'Blessed are the merciful, for they shall obtain mercy.'  You're being merciful to these Utopians by defending them against huge odds.  You'll obtain mercy from my Boss.  He's good at that kind of thing.";
		intFont++;
		aryStory_[intFont] = "\tFight well, 'Earthling flier'!  We'll meet when you've beaten the best the trillionaires can throw at you.\n";
		intFont++;
		// Last real entry, at index 40.
		aryStory_[intFont] = "\tJohn";
		// Moves past the last real entry to 41, where the padding begins.
		intFont++;
		// Fills indices 41 to 43 with long blank lines. Since a space counts 2 px in
		// CalcHeightFromString, they make the third pane's content taller than the story text
		// alone.
		for (; intFont < aryStory_.Length; intFont++) {
			aryStory_[intFont] = "                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                         \n";
		}

		// Block 1 holds entries 0 to 14: the two title lines and the first thirteen paragraphs.
		// pstrStory1 starts null, and C# string concatenation treats null as empty, so the first
		// append simply sets the text.
		for (intN = 0; intN < 15; intN++) {
			strLine = aryStory_[intN];
			strLine = strLine + "\n";
			pstrStory1 = pstrStory1 + strLine;
		}
		// A marker telling the reader that the story continues in the next pane.
		pstrStory1 = pstrStory1 + "CONTINUED BELOW";

		// Blocks 2 and 3 are assigned fresh here instead of appended to, which is why only block 1
		// would repeat on a second call.
		pstrStory2 = "CONTINUED FROM ABOVE:\n";
		// Block 2 holds entries 15 to 27, thirteen paragraphs. The split points are fixed numbers,
		// so adding or removing a paragraph above shifts text between panes.
		for (intN = 15; intN < 28; intN++) {
			strLine = aryStory_[intN];
			strLine = strLine + "\n";
			pstrStory2 = pstrStory2 + strLine;
		}
		pstrStory2 = pstrStory2 + "CONTINUED BELOW";

		pstrStory3 = "CONTINUED FROM ABOVE:\n";
		// Block 3 takes entries 28 to 43, the remaining paragraphs and the closing line plus the
		// three padding lines, and it has no trailing marker.
		for (intN = 28; intN < aryStory_.Length; intN++) {
			strLine = aryStory_[intN];
			strLine = strLine + "\n";
			pstrStory3 = pstrStory3 + strLine;
		}
	}

	/// <summary>
	/// Runs every frame, alongside the GUI.
	/// </summary>
	public virtual void Update () {
		// Escape is checked with GetKey, so holding the key also quits. Like the Quit button, this
		// has no effect in the editor.
		if (UnityEngine.Input.GetKey("escape")) {
			UnityEngine.Application.Quit();
		}
		// Moves this object along its own forward axis at 10 units per second. Scaling by
		// deltaTime keeps the speed the same at any frame rate.
		transform.Translate(UnityEngine.Vector3.forward * 10 * UnityEngine.Time.deltaTime);
	}
}
