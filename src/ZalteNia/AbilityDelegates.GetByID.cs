/*
 * Maps an integer ability ID to the delegate method that carries out that ability. It is part of
 * the static partial class that also holds those delegate methods. GetByID is a single switch that
 * compares the ID with the integer values of the MasterAbilityData.ID enum, stores the matching
 * static member of this class in a local and returns it. It keeps no state and needs no order of
 * calls, so any caller can look up a delegate at any time and invoke it through the
 * AbilityDelegate type. Placeholder IDs, a few named IDs and every ID the switch does not list all
 * come back as NoAbilityDelegate.
 */
using UnityEngine;
namespace ZalteNia
{
	/// <summary>
	/// Contains all "Ability" delegates.
	/// </summary>
	public static partial class AbilityDelegates
	{
		/// <summary>
		/// Retrieves the delegate method needed for an ability ID
		/// </summary>
		public static AbilityDelegates.AbilityDelegate GetByID(int id_)
		{
			// The local starts at NoAbilityDelegate because the switch has no default branch. Any
			// integer that matches no case, such as -1 or a value outside the listed enum members,
			// passes through the whole switch and leaves this assignment in place. The caller then
			// gets the fallback delegate for it.
			AbilityDelegates.AbilityDelegate ability = NoAbilityDelegate;
			// Each case casts an enum member to int because the parameter is a plain int. C#
			// requires every case constant in a switch to be distinct, so two listed ID members
			// with the same underlying value, or a listed member whose value is 0, would stop the
			// method from compiling. At most one case matches, so the order of the cases does not
			// change the result.
			switch(id_)
			{
			// ID 0 is handled explicitly and gives the same fallback as the initial assignment, so
			// GetByID(0) returns NoAbilityDelegate whether or not this case exists.
			case 0:
				ability = NoAbilityDelegate;
				break;
			// From here on, most enum members map to the static member of this class with the same
			// name. Adding an ability therefore takes three steps: an enum member, its delegate in
			// this partial class, and a case here. Without the case, the new ID quietly returns
			// NoAbilityDelegate instead of its own method.
			case (int)MasterAbilityData.ID.ArchmageLeshar:
				ability = ArchmageLeshar;
				break;
			case (int)MasterAbilityData.ID.GeneralJandor:
				ability = GeneralJandor;
				break;
			case (int)MasterAbilityData.ID.TheProphetess:
				ability = TheProphetess;
				break;
			// Generic-numbered IDs are listed, but each is assigned NoAbilityDelegate, so they
			// return the same fallback as an unlisted ID. To give one of them behaviour, change
			// its assignment here to a real delegate.
			case (int)MasterAbilityData.ID.Generic05:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.RhangerTheArchon:
				ability = RhangerTheArchon;
				break;
			case (int)MasterAbilityData.ID.BlackKnight:
				ability = BlackKnight;
				break;
			case (int)MasterAbilityData.ID.CaptainScourge:
				ability = CaptainScourge;
				break;
			case (int)MasterAbilityData.ID.Alchemist:
				ability = Alchemist;
				break;
			case (int)MasterAbilityData.ID.TheMountainKeeper:
				ability = TheMountainKeeper;
				break;
			case (int)MasterAbilityData.ID.GuildMaster:
				ability = GuildMaster;
				break;
			case (int)MasterAbilityData.ID.Innkeeper:
				ability = Innkeeper;
				break;
			case (int)MasterAbilityData.ID.Assassinate:
				ability = Assassinate;
				break;
			case (int)MasterAbilityData.ID.FacelessKnight:
				ability = FacelessKnight;
				break;
			case (int)MasterAbilityData.ID.MasterTamer:
				ability = MasterTamer;
				break;
			// Worked example: GetByID((int)MasterAbilityData.ID.Wizard) skips every earlier case,
			// matches this one, stores Wizard in the local, breaks out of the switch and returns
			// Wizard to the caller.
			case (int)MasterAbilityData.ID.Wizard:
				ability = Wizard;
				break;
			case (int)MasterAbilityData.ID.LoreMaster:
				ability = LoreMaster;
				break;
			case (int)MasterAbilityData.ID.Cleric:
				ability = Cleric;
				break;
			case (int)MasterAbilityData.ID.Ambassador:
				ability = Ambassador;
				break;
			case (int)MasterAbilityData.ID.MortarTeam:
				ability = MortarTeam;
				break;
			case (int)MasterAbilityData.ID.Blacksmith:
				ability = Blacksmith;
				break;
			case (int)MasterAbilityData.ID.Generic21:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.Marksman:
				ability = Marksman;
				break;
			case (int)MasterAbilityData.ID.Frenzy:
				ability = Frenzy;
				break;
			case (int)MasterAbilityData.ID.ArmedForBattle:
				ability = ArmedForBattle;
				break;
			case (int)MasterAbilityData.ID.Generic25:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.Burglar:
				ability = Burglar;
				break;
			case (int)MasterAbilityData.ID.Corsair:
				ability = Corsair;
				break;
			// GameStart is a named ID that still maps to the fallback, so looking it up never
			// reaches an ability-specific method.
			case (int)MasterAbilityData.ID.GameStart:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.DeadlyArcher:
				ability = DeadlyArcher;
				break;
			case (int)MasterAbilityData.ID.Generic30:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.DeathFromAbove:
				ability = DeathFromAbove;
				break;
			case (int)MasterAbilityData.ID.AzureEnchanter:
				ability = AzureEnchanter;
				break;
			case (int)MasterAbilityData.ID.Soothsayer:
				ability = Soothsayer;
				break;
			case (int)MasterAbilityData.ID.Firemancer:
				ability = Firemancer;
				break;
			case (int)MasterAbilityData.ID.BackToTheRoots:
				ability = BackToTheRoots;
				break;
			case (int)MasterAbilityData.ID.SpiritOfTheForest:
				ability = SpiritOfTheForest;
				break;
			case (int)MasterAbilityData.ID.Charm:
				ability = Charm;
				break;
			case (int)MasterAbilityData.ID.TheTriumvirate:
				ability = TheTriumvirate;
				break;
			case (int)MasterAbilityData.ID.Huracan:
				ability = Huracan;
				break;
			case (int)MasterAbilityData.ID.KingChopa:
				ability = KingChopa;
				break;
			case (int)MasterAbilityData.ID.AuraOfPower:
				ability = AuraOfPower;
				break;
			case (int)MasterAbilityData.ID.TheMazeKeeper:
				ability = TheMazeKeeper;
				break;
			case (int)MasterAbilityData.ID.RoarOfNature:
				ability = RoarOfNature;
				break;
			case (int)MasterAbilityData.ID.ReleaseTheKraken:
				ability = ReleaseTheKraken;
				break;
			case (int)MasterAbilityData.ID.Conflagration:
				ability = Conflagration;
				break;
			case (int)MasterAbilityData.ID.SkinChanger:
				ability = SkinChanger;
				break;
			case (int)MasterAbilityData.ID.BloodElf:
				ability = BloodElf;
				break;
			case (int)MasterAbilityData.ID.SandRaider:
				ability = SandRaider;
				break;
			case (int)MasterAbilityData.ID.Wisp:
				ability = Wisp;
				break;
			case (int)MasterAbilityData.ID.WaterElemental:
				ability = WaterElemental;
				break;
			case (int)MasterAbilityData.ID.StormPower:
				ability = StormPower;
				break;
			case (int)MasterAbilityData.ID.AnimatedVines:
				ability = AnimatedVines;
				break;
			case (int)MasterAbilityData.ID.DiscipleOfBurarum:
				ability = DiscipleOfBurarum;
				break;
			case (int)MasterAbilityData.ID.BaeronTheEarthbreaker:
				ability = BaeronTheEarthbreaker;
				break;
			case (int)MasterAbilityData.ID.Generic55:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.Silvermane:
				ability = Silvermane;
				break;
			case (int)MasterAbilityData.ID.Naturesmith:
				ability = Naturesmith;
				break;
			case (int)MasterAbilityData.ID.Rhinomer:
				ability = Rhinomer;
				break;
			case (int)MasterAbilityData.ID.Generic59:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.LoneBear:
				ability = LoneBear;
				break;
			case (int)MasterAbilityData.ID.PrismaticWyrm:
				ability = PrismaticWyrm;
				break;
			case (int)MasterAbilityData.ID.Generic63:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.ElderBear:
				ability = ElderBear;
				break;
			case (int)MasterAbilityData.ID.GryphonRider:
				ability = GryphonRider;
				break;
			case (int)MasterAbilityData.ID.EmeraldViper:
				ability = EmeraldViper;
				break;
			case (int)MasterAbilityData.ID.Generic67:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.SianitNightkeeper:
				ability = SianitNightkeeper;
				break;
			case (int)MasterAbilityData.ID.VoodooMagic:
				ability = VoodooMagic;
				break;
			case (int)MasterAbilityData.ID.LazarusTheArchlich:
				ability = LazarusTheArchlich;
				break;
			case (int)MasterAbilityData.ID.Necromancer:
				ability = Necromancer;
				break;
			case (int)MasterAbilityData.ID.UnholyOrder:
				ability = UnholyOrder;
				break;
			case (int)MasterAbilityData.ID.DemonMark:
				ability = DemonMark;
				break;
			case (int)MasterAbilityData.ID.TheWitchQueen:
				ability = TheWitchQueen;
				break;
			case (int)MasterAbilityData.ID.Sacrifice:
				ability = Sacrifice;
				break;
			case (int)MasterAbilityData.ID.TerrorizingHowl:
				ability = TerrorizingHowl;
				break;
			case (int)MasterAbilityData.ID.VampireMark:
				ability = VampireMark;
				break;
			case (int)MasterAbilityData.ID.Doppelganger:
				ability = Doppelganger;
				break;
			case (int)MasterAbilityData.ID.TheButcher:
				ability = TheButcher;
				break;
			case (int)MasterAbilityData.ID.Dreaddon:
				ability = Dreaddon;
				break;
			case (int)MasterAbilityData.ID.Wyrmscale:
				ability = Wyrmscale;
				break;
			case (int)MasterAbilityData.ID.Medusa:
				ability = Medusa;
				break;
			case (int)MasterAbilityData.ID.QueenOfSpiders:
				ability = QueenOfSpiders;
				break;
			case (int)MasterAbilityData.ID.MasterOfCoin:
				ability = MasterOfCoin;
				break;
			case (int)MasterAbilityData.ID.Overseer:
				ability = Overseer;
				break;
			case (int)MasterAbilityData.ID.Generic86:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.SafePassage:
				ability = SafePassage;
				break;
			case (int)MasterAbilityData.ID.Scavenger:
				ability = Scavenger;
				break;
			case (int)MasterAbilityData.ID.Barghest:
				ability = Barghest;
				break;
			case (int)MasterAbilityData.ID.Wendigo:
				ability = Wendigo;
				break;
			case (int)MasterAbilityData.ID.KalzaerimTheMalignant:
				ability = KalzaerimTheMalignant;
				break;
			case (int)MasterAbilityData.ID.EnergySteal:
				ability = EnergySteal;
				break;
			// TheInvisibleKing is a named ID that maps to NoAbilityDelegate and not to a method of
			// its own name, unlike the entries around it.
			case (int)MasterAbilityData.ID.TheInvisibleKing:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.Ashenwalker:
				ability = Ashenwalker;
				break;
			case (int)MasterAbilityData.ID.Nightwalker:
				ability = Nightwalker;
				break;
			case (int)MasterAbilityData.ID.FlockOfTalons:
				ability = FlockOfTalons;
				break;
			case (int)MasterAbilityData.ID.Generic97:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.Generic98:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.CallTheDead:
				ability = CallTheDead;
				break;
			case (int)MasterAbilityData.ID.Blacktails:
				ability = Blacktails;
				break;
			case (int)MasterAbilityData.ID.TombMummy:
				ability = TombMummy;
				break;
			case (int)MasterAbilityData.ID.UndeadArmy:
				ability = UndeadArmy;
				break;
			case (int)MasterAbilityData.ID.GhostTouch:
				ability = GhostTouch;
				break;
			case (int)MasterAbilityData.ID.Spiderlings:
				ability = Spiderlings;
				break;
			case (int)MasterAbilityData.ID.TheGoldenHost:
				ability = TheGoldenHost;
				break;
			case (int)MasterAbilityData.ID.ManaShield:
				ability = ManaShield;
				break;
			case (int)MasterAbilityData.ID.Enervation:
				ability = Enervation;
				break;
			case (int)MasterAbilityData.ID.Coercion:
				ability = Coercion;
				break;
			case (int)MasterAbilityData.ID.Banishment:
				ability = Banishment;
				break;
			case (int)MasterAbilityData.ID.CoveringFire:
				ability = CoveringFire;
				break;
			case (int)MasterAbilityData.ID.NegationRitual:
				ability = NegationRitual;
				break;
			case (int)MasterAbilityData.ID.Dispel:
				ability = Dispel;
				break;
			case (int)MasterAbilityData.ID.Generic113:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.EvilEye:
				ability = EvilEye;
				break;
			case (int)MasterAbilityData.ID.MirrorImage:
				ability = MirrorImage;
				break;
			case (int)MasterAbilityData.ID.Firewall:
				ability = Firewall;
				break;
			case (int)MasterAbilityData.ID.Blizzard:
				ability = Blizzard;
				break;
			case (int)MasterAbilityData.ID.Thunderstorm:
				ability = Thunderstorm;
				break;
			case (int)MasterAbilityData.ID.Oblivion:
				ability = Oblivion;
				break;
			case (int)MasterAbilityData.ID.Teleport:
				ability = Teleport;
				break;
			// The case label refers to the enum member and the assignment refers to the method, as
			// two separate names. Renaming either one must be carried into this line, or the file
			// no longer compiles.
			case (int)MasterAbilityData.ID.TouchOfImortality:
				ability = TouchOfImortality;
				break;
			case (int)MasterAbilityData.ID.Tremor:
				ability = Tremor;
				break;
			case (int)MasterAbilityData.ID.Typhus:
				ability = Typhus;
				break;
			case (int)MasterAbilityData.ID.WaveOfMight:
				ability = WaveOfMight;
				break;
			case (int)MasterAbilityData.ID.PowerLust:
				ability = PowerLust;
				break;
			case (int)MasterAbilityData.ID.Symbiosis:
				ability = Symbiosis;
				break;
			case (int)MasterAbilityData.ID.NaturesCalling:
				ability = NaturesCalling;
				break;
			case (int)MasterAbilityData.ID.Reincarnation:
				ability = Reincarnation;
				break;
			case (int)MasterAbilityData.ID.Weakness:
				ability = Weakness;
				break;
			case (int)MasterAbilityData.ID.Metamorphosis:
				ability = Metamorphosis;
				break;
			case (int)MasterAbilityData.ID.BattleMarch:
				ability = BattleMarch;
				break;
			case (int)MasterAbilityData.ID.Resurrection:
				ability = Resurrection;
				break;
			case (int)MasterAbilityData.ID.OverwhelmingForce:
				ability = OverwhelmingForce;
				break;
			case (int)MasterAbilityData.ID.Transcendence:
				ability = Transcendence;
				break;
			case (int)MasterAbilityData.ID.ManaLeech:
				ability = ManaLeech;
				break;
			case (int)MasterAbilityData.ID.Simulati:
				ability = Simulati;
				break;
			case (int)MasterAbilityData.ID.Generic137:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.CycleOfDeath:
				ability = CycleOfDeath;
				break;
			case (int)MasterAbilityData.ID.Generic139:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.FarSight:
				ability = FarSight;
				break;
			case (int)MasterAbilityData.ID.Immunity:
				ability = Immunity;
				break;
			case (int)MasterAbilityData.ID.Paralysis:
				ability = Paralysis;
				break;
			case (int)MasterAbilityData.ID.GalrinIronfist:
				ability = GalrinIronfist;
				break;
			case (int)MasterAbilityData.ID.KelazarTheWitchHunter:
				ability = KelazarTheWitchHunter;
				break;
			case (int)MasterAbilityData.ID.TheCountess:
				ability = TheCountess;
				break;
			case (int)MasterAbilityData.ID.TheMajordomo:
				ability = TheMajordomo;
				break;
			case (int)MasterAbilityData.ID.Paleskin:
				ability = Paleskin;
				break;
			case (int)MasterAbilityData.ID.TheDarkWanderer:
				ability = TheDarkWanderer;
				break;
			case (int)MasterAbilityData.ID.JakkarTheBarbarian:
				ability = JakkarTheBarbarian;
				break;
			case (int)MasterAbilityData.ID.FelPower:
				ability = FelPower;
				break;
			case (int)MasterAbilityData.ID.UnhallowedGround:
				ability = UnhallowedGround;
				break;
			case (int)MasterAbilityData.ID.BishbashCopperfist:
				ability = BishbashCopperfist;
				break;
			case (int)MasterAbilityData.ID.Rogue:
				ability = Rogue;
				break;
			case (int)MasterAbilityData.ID.WeHaveArrived:
				ability = WeHaveArrived;
				break;
			case (int)MasterAbilityData.ID.OutOfTime:
				ability = OutOfTime;
				break;
			case (int)MasterAbilityData.ID.Hexer:
				ability = Hexer;
				break;
			case (int)MasterAbilityData.ID.Sandshaper:
				ability = Sandshaper;
				break;
			case (int)MasterAbilityData.ID.TheMortician:
				ability = TheMortician;
				break;
			case (int)MasterAbilityData.ID.TheCalling:
				ability = TheCalling;
				break;
			case (int)MasterAbilityData.ID.StreetMage:
				ability = StreetMage;
				break;
			case (int)MasterAbilityData.ID.TheIllusionist:
				ability = TheIllusionist;
				break;
			case (int)MasterAbilityData.ID.Frostmage:
				ability = Frostmage;
				break;
			case (int)MasterAbilityData.ID.Plaguebringer:
				ability = Plaguebringer;
				break;
			case (int)MasterAbilityData.ID.AshToAshes:
				ability = AshToAshes;
				break;
			case (int)MasterAbilityData.ID.Vigilance:
				ability = Vigilance;
				break;
			case (int)MasterAbilityData.ID.BaneOfMagic:
				ability = BaneOfMagic;
				break;
			case (int)MasterAbilityData.ID.ExiledGuard:
				ability = ExiledGuard;
				break;
			case (int)MasterAbilityData.ID.StoneSlinger:
				ability = StoneSlinger;
				break;
			case (int)MasterAbilityData.ID.Pathfinder:
				ability = Pathfinder;
				break;
			case (int)MasterAbilityData.ID.WanderingSwordmaster:
				ability = WanderingSwordmaster;
				break;
			case (int)MasterAbilityData.ID.Benarath:
				ability = Benarath;
				break;
			case (int)MasterAbilityData.ID.ShockingImpact:
				ability = ShockingImpact;
				break;
			case (int)MasterAbilityData.ID.Scoundrel:
				ability = Scoundrel;
				break;
			case (int)MasterAbilityData.ID.Generic174:
				ability = NoAbilityDelegate;
				break;
			case (int)MasterAbilityData.ID.ScholarOfTheKingdom:
				ability = ScholarOfTheKingdom;
				break;
			case (int)MasterAbilityData.ID.Diplomat:
				ability = Diplomat;
				break;
			case (int)MasterAbilityData.ID.DornEarthdweller:
				ability = DornEarthdweller;
				break;
			case (int)MasterAbilityData.ID.Domination:
				ability = Domination;
				break;
			case (int)MasterAbilityData.ID.DragonorTheMighty:
				ability = DragonorTheMighty;
				break;
			case (int)MasterAbilityData.ID.ElementalSpirits:
				ability = ElementalSpirits;
				break;
			// TheFladsHeroAngus is another named ID that is sent to the fallback delegate instead
			// of a method of its own.
			case (int)MasterAbilityData.ID.TheFladsHeroAngus:
				ability = NoAbilityDelegate;
				break;
			// The three ElderSisters IDs each have their own delegate, so each sister's ability is
			// looked up from its own ID and changing one mapping leaves the other two unchanged.
			case (int)MasterAbilityData.ID.TheElderSisters_Leyana:
				ability = TheElderSisters_Leyana;
				break;
			case (int)MasterAbilityData.ID.TheElderSisters_Lenora:
				ability = TheElderSisters_Lenora;
				break;
			case (int)MasterAbilityData.ID.TheElderSisters_Lauriel:
				ability = TheElderSisters_Lauriel;
				break;
			case (int)MasterAbilityData.ID.Withering:
				ability = Withering;
				break;
			case (int)MasterAbilityData.ID.WiseMonk:
				ability = WiseMonk;
				break;
			case (int)MasterAbilityData.ID.DarkPact:
				ability = DarkPact;
				break;
			case (int)MasterAbilityData.ID.WardenValinor:
				ability = WardenValinor;
				break;
			case (int)MasterAbilityData.ID.WereWolf:
				ability = WereWolf;
				break;
			case (int)MasterAbilityData.ID.DireBoar:
				ability = DireBoar;
				break;
			case (int)MasterAbilityData.ID.Pegasus:
				ability = Pegasus;
				break;
			case (int)MasterAbilityData.ID.AmazonWarrior:
				ability = AmazonWarrior;
				break;
			case (int)MasterAbilityData.ID.Spellslinger:
				ability = Spellslinger;
				break;
			case (int)MasterAbilityData.ID.Guardian:
				ability = Guardian;
				break;
			case (int)MasterAbilityData.ID.Timberlord:
				ability = Timberlord;
				break;
			case (int)MasterAbilityData.ID.LightningBolt:
				ability = LightningBolt;
				break;
			case (int)MasterAbilityData.ID.BadunaWarrior:
				ability = BadunaWarrior;
				break;
			case (int)MasterAbilityData.ID.WaterNaga:
				ability = WaterNaga;
				break;
			case (int)MasterAbilityData.ID.ShadowReaper:
				ability = ShadowReaper;
				break;
			case (int)MasterAbilityData.ID.Bolar:
				ability = Bolar;
				break;
			case (int)MasterAbilityData.ID.AncientManticore:
				ability = AncientManticore;
				break;
			case (int)MasterAbilityData.ID.Succubus:
				ability = Succubus;
				break;
			case (int)MasterAbilityData.ID.AlanisTheElfCaster:
				ability = AlanisTheElfCaster;
				break;
			case (int)MasterAbilityData.ID.TheKeystone:
				ability = TheKeystone;
				break;
			case (int)MasterAbilityData.ID.HeartOfTheForest:
				ability = HeartOfTheForest;
				break;
			case (int)MasterAbilityData.ID.TheDwarvenKing:
				ability = TheDwarvenKing;
				break;
			case (int)MasterAbilityData.ID.Broodmother:
				ability = Broodmother;
				break;
			case (int)MasterAbilityData.ID.AirElemental:
				ability = AirElemental;
				break;
			case (int)MasterAbilityData.ID.Archangel:
				ability = Archangel;
				break;
			case (int)MasterAbilityData.ID.ArchDevil:
				ability = ArchDevil;
				break;
			case (int)MasterAbilityData.ID.Stormcaller:
				ability = Stormcaller;
				break;
			case (int)MasterAbilityData.ID.LadyElana:
				ability = LadyElana;
				break;
			case (int)MasterAbilityData.ID.LadyStormborn:
				ability = LadyStormborn;
				break;
			case (int)MasterAbilityData.ID.Felcaster:
				ability = Felcaster;
				break;
			case (int)MasterAbilityData.ID.Quickhands:
				ability = Quickhands;
				break;
			case (int)MasterAbilityData.ID.ArmyOftheDead:
				ability = ArmyOftheDead;
				break;
			case (int)MasterAbilityData.ID.Venom:
				ability = Venom;
				break;
			case (int)MasterAbilityData.ID.NazirTheWarlord:
				ability = NazirTheWarlord;
				break;
			case (int)MasterAbilityData.ID.Sorceress:
				ability = Sorceress;
				break;
			case (int)MasterAbilityData.ID.HowlingCall:
				ability = HowlingCall;
				break;
			case (int)MasterAbilityData.ID.GhorashIronhead:
				ability = GhorashIronhead;
				break;
			case (int)MasterAbilityData.ID.BlackMarshesLizard:
				ability = BlackMarshesLizard;
				break;
			case (int)MasterAbilityData.ID.SinetraTheWyrmage:
				ability = SinetraTheWyrmage;
				break;
			case (int)MasterAbilityData.ID.ElvenAristocrat:
				ability = ElvenAristocrat;
				break;
			case (int)MasterAbilityData.ID.DreamCatcher:
				ability = DreamCatcher;
				break;
			case (int)MasterAbilityData.ID.NightOfTheDead:
				ability = NightOfTheDead;
				break;
			case (int)MasterAbilityData.ID.FistOfBurarum:
				ability = FistOfBurarum;
				break;
			case (int)MasterAbilityData.ID.LionHart:
				ability = LionHart;
				break;
			case (int)MasterAbilityData.ID.MageOfTheRubyOrder:
				ability = MageOfTheRubyOrder;
				break;
			case (int)MasterAbilityData.ID.TheRedSeer:
				ability = TheRedSeer;
				break;
			case (int)MasterAbilityData.ID.WitchsCurse:
				ability = WitchsCurse;
				break;
			case (int)MasterAbilityData.ID.DarkHatred:
				ability = DarkHatred;
				break;
			case (int)MasterAbilityData.ID.Scouting:
				ability = Scouting;
				break;
			case (int)MasterAbilityData.ID.SneakAttack:
				ability = SneakAttack;
				break;
			case (int)MasterAbilityData.ID.NephilimOfficer:
				ability = NephilimOfficer;
				break;
			case (int)MasterAbilityData.ID.GorgaFighter:
				ability = GorgaFighter;
				break;
			// VyramarTheKingInShadows has its own delegate here. The TwitchBot-prefixed ID at the
			// end of the switch maps to a separate method, so the two IDs can resolve to different
			// code.
			case (int)MasterAbilityData.ID.VyramarTheKingInShadows:
				ability = VyramarTheKingInShadows;
				break;
            case (int)MasterAbilityData.ID.AmatuarBurglar:
                ability = AmatuarBurglar;
                break;
            case (int)MasterAbilityData.ID.StreetCharlatan:
                ability = StreetCharlatan;
                break;
            case (int)MasterAbilityData.ID.Thief:
                ability = Thief;
                break;
            case (int)MasterAbilityData.ID.LieutenantLloyd:
                ability = LieutenantLloyd;
                break;
            case (int)MasterAbilityData.ID.Fireshot:
                ability = Fireshot;
                break;
            case (int)MasterAbilityData.ID.Illusion:
                ability = Illusion;
                break;
            case (int)MasterAbilityData.ID.Warmarch:
                ability = Warmarch;
                break;
            case (int)MasterAbilityData.ID.WarMachine:
                ability = WarMachine;
                break;
            case (int)MasterAbilityData.ID.LousySlinger:
                ability = LousySlinger;
                break;
            case (int)MasterAbilityData.ID.Firesquad:
                ability = Firesquad;
                break;
            case (int)MasterAbilityData.ID.FeralMaster:
                ability = FeralMaster;
                break;
            case (int)MasterAbilityData.ID.WaveOfPower:
                ability = WaveOfPower;
                break;
            case (int)MasterAbilityData.ID.Armorsmith:
                ability = Armorsmith;
                break;
            case (int)MasterAbilityData.ID.LogisticOfficer:
                ability = LogisticOfficer;
                break;
            case (int)MasterAbilityData.ID.Squire:
                ability = Squire;
                break;
            case (int) MasterAbilityData.ID.Undertaker:
                ability = Undertaker;
                break;
            case (int) MasterAbilityData.ID.Doomcaller:
                ability = Doomcaller;
                break;
            case (int) MasterAbilityData.ID.BlackGuard:
                ability = BlackGuard;
                break;
			// Campaign IDs end in _Campaign, but their delegates drop the underscore. For example,
			// TheNightcrawler_Campaign maps to TheNightcrawlerCampaign. The link comes only from
			// this explicit line and not from any naming rule, so a new campaign entry must spell
			// out both names.
			case (int) MasterAbilityData.ID.TheNightcrawler_Campaign:
				ability = TheNightcrawlerCampaign;
				break;
			case (int) MasterAbilityData.ID.Yaggrasil_Campaign:
				ability = YaggrasilCampaign;
				break;
			case (int) MasterAbilityData.ID.TheElderSistersHero_Campaign:
				ability = TheElderSistersHeroCampaign;
				break;
			case (int) MasterAbilityData.ID.PrimordialWatcherHero_Campaign:
				ability = PrimordialWatcherHeroCampaign;
				break;
			case (int) MasterAbilityData.ID.TheLadyOfTheLakeHero_Campaign:
				ability = TheLadyOfTheLakeHeroCampaign;
				break;
			case (int) MasterAbilityData.ID.HeartOfTheForestHero_Campaign:
				ability = HeartOfTheForestHeroCampaign;
				break;
			case (int) MasterAbilityData.ID.TheKingOfTheJungleHero_Campaign:
				ability = TheKingOfTheJungleHeroCampaign;
				break;
			case (int) MasterAbilityData.ID.Bribery_Campaign:
				ability = BriberyCampaign;
				break;
			case (int) MasterAbilityData.ID.AlchemistHero_Campaign:
				ability = AlchemistHeroCampaign;
				break;
			case (int) MasterAbilityData.ID.TheButcherHero_Campaign:
				ability = TheButcherHeroCampaign;
				break;
			// PrinceVangharr sits among the campaign entries but uses the same plain name for both
			// the ID and the delegate.
			case (int) MasterAbilityData.ID.PrinceVangharr:
				ability = PrinceVangharr;
				break;
			case (int) MasterAbilityData.ID.PoisenousArrow_Campaign:
				ability = PoisenousArrowCampaign;
				break;
			case (int) MasterAbilityData.ID.TheKingdomsMight_Campaign:
				ability = TheKingdomsMightCampaign;
				break;
			case (int) MasterAbilityData.ID.TheRoyalBall_Campaign:
				ability = TheRoyalBallCampaign;
				break;
			// EventCampaignHero IDs keep their full name, underscore included, for their
			// delegates, unlike the _Campaign entries above. The enum member and the method name
			// therefore match exactly.
			case (int) MasterAbilityData.ID.EventCampaignHero_DanaraStormborn:
				ability = EventCampaignHero_DanaraStormborn;
				break;
			case (int) MasterAbilityData.ID.EventCampaignHero_Felcaster:
				ability = EventCampaignHero_Felcaster;
				break;
			case (int) MasterAbilityData.ID.TheSuperButcher_Campaign:
				ability = TheSuperButcherCampaign;
				break;
			case (int) MasterAbilityData.ID.ReaperMorticos_Campaign:
				ability = ReaperMorticosCampaign;
				break;
			// These two IDs map to DebuggingCard and DebuggingCard2, whose names do not follow the
			// enum member names. The switch treats them like any other entry, so a caller that
			// passes either ID receives that delegate.
			case (int) MasterAbilityData.ID.Generic123123123:
				ability = DebuggingCard;
				break;
			case (int) MasterAbilityData.ID.Generic1231231232:
				ability = DebuggingCard2;
				break;
			// Generic3037 is another placeholder ID that resolves to the fallback delegate.
			case (int) MasterAbilityData.ID.Generic3037:
				ability = NoAbilityDelegate;
				break;
			// Each GivenAbility ID maps to a method separate from the ability with the similar
			// name. For example, Sorceress and Sorceress_GivenAbility resolve to two different
			// delegates, and changing one mapping does not affect the other.
			case (int) MasterAbilityData.ID.Sorceress_GivenAbility:
				ability = Sorceress_GivenAbility;
				break;
			case (int) MasterAbilityData.ID.TouchOfImortality_GivenAbility:
				ability = TouchOfImortality_GivenAbility;
				break;
			case (int) MasterAbilityData.ID.WitchsCurse_GivenAbility:
				ability = WitchsCurse_GivenAbility;
				break;
			// Replicate has a delegate of the same name and follows the plain one-to-one pattern.
			case (int) MasterAbilityData.ID.Replicate:
				ability = Replicate;
				break;
			// InnkeeperHeroTutorial maps to its own method, distinct from the Innkeeper delegate
			// earlier in the switch, so the two IDs resolve independently.
			case (int) MasterAbilityData.ID.InnkeeperHeroTutorial:
				ability = InnkeeperHeroTutorial;
				break;
			case (int) MasterAbilityData.ID.EventCampaignHero_Broodmother:
				ability = EventCampaignHero_Broodmother;
				break;
			// This is the last case. Any ID beyond the listed ones falls out of the switch with
			// the initial NoAbilityDelegate still stored.
			case (int) MasterAbilityData.ID.TwitchBot_VyramarTheKingInShadows:
				ability = TwitchBot_VyramarTheKingInShadows;
				break;
			}
			
			// The method returns whichever delegate the matching case stored, or NoAbilityDelegate
			// when no case matched. It never invokes the delegate itself, so the ability runs only
			// when the caller calls the returned value.
			return ability;
		}
	}
}
