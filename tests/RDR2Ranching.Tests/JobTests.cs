/*
 * Drives the ranching script one frame at a time. Each test builds the script and runs one frame.
 * It then moves the player's character and presses jump to act out a job, and checks the props,
 * blips and subtitle that result. The go and jump helpers set the position before running frames,
 * so the script sees each new place on the next Frame call. The clips helper counts money clips on
 * a paybox, and shown picks still-existing blips by label.
 */
using System.Linq;
using RDR2;
using RDR2.Math;
using RDR2.UI;
using Xunit;

namespace RDR2Ranching.Tests
{
    // each test loads the real script as the script hook does and plays the game's part through the stand-in
    public class JobTests
    {
        /// <summary>
        /// Subtitle expected after a chore pays, compared word for word.
        /// </summary>
        private const string moneymessage = "Money has been added to the paybox indicated by the yellow marker.";
        /// <summary>
        /// Guthrie Farm start point, where a jump starts the job and, once working, quits it.
        /// </summary>
        private static readonly Vector3 guthrie = new Vector3(1172.67f, 430.8875f, 92.783f);
        /// <summary>
        /// Guthrie water point: a field is watered only after a jump here, and the abandon test
        /// measures distance from this spot.
        /// </summary>
        private static readonly Vector3 guthriewater = new Vector3(1125.019f, 486.6906f, 96.36478f);
        /// <summary>
        /// Guthrie paybox; clips only counts clips within 0.01 of this point.
        /// </summary>
        private static readonly Vector3 guthriebox = new Vector3(1114.49f, 483.43f, 96.39f);
        /// <summary>
        /// Each field pays on its own once plowed and then planted, while watering all four pays
        /// only once.
        /// </summary>
        private static readonly Vector3[] guthriefields =
        {
            new Vector3(1137.443f, 421.691f, 96.66695f),
            new Vector3(1153.841f, 448.5038f, 95.70354f),
            new Vector3(1113.743f, 465.4661f, 96.4393f),
            new Vector3(1142.403f, 480.8471f, 96.44655f)
        };
        /// <summary>
        /// Carmody Dell points: one jump at the water and one at the trough pay a single clip into
        /// the box.
        /// </summary>
        private static readonly Vector3 carmody = new Vector3(811.7694f, 851.3437f, 116.7152f);
        private static readonly Vector3 carmodywater = new Vector3(781.9788f, 841.7519f, 118.5152f);
        private static readonly Vector3 carmodytrough = new Vector3(810.468f, 876.1478f, 117.2916f);
        private static readonly Vector3 carmodybox = new Vector3(779.49f, 850.12f, 118.39f);

        /// <summary>
        /// xUnit makes a new JobTests instance for each Fact, so each test gets its own script.
        /// </summary>
        private readonly Script script;

        public JobTests()
        {
            // World is static and shared by every test, so this runs before the script is built.
            World.Clear();
            script = new RDR2Ranching();
            // The paybox props and job blips are expected after this first frame, as the first
            // test checks.
            script.Frame();
        }

        /// <summary>
        /// One frame after moving is enough for the script to react to the position, for example
        /// with a prompt subtitle.
        /// </summary>
        private void go(Vector3 pos)
        {
            Game.Player.Character.Position = pos;
            script.Frame();
        }

        // walks to pos, presses jump, and lets one more frame run
        private void jump(Vector3 pos)
        {
            go(pos);
            Game.Press(eInputType.Jump);
            // Two frames follow the press, because callers assert right after jump and the
            // script's reaction must already be in place.
            script.Frame();
            script.Frame();
        }

        /// <summary>
        /// Each paid chore is expected to add one clip here.
        /// </summary>
        private static int clips(Vector3 box)
        {
            return World.Props.Count(p => p.Model == "s_inv_moneyclip01x" && p.Position.DistanceTo(box) < 0.01f);
        }

        /// <summary>
        /// Filtering on Exists leaves out the chore blips of a job that has ended.
        /// </summary>
        private static Blip[] shown(string label)
        {
            return World.Blips.Where(b => b.Label == label && b.Exists).ToArray();
        }

        [Fact]
        public void FirstFrame_MakesThePayboxesAndJobBlips()
        {
            // One paybox per ranch.
            Assert.Equal(5, World.Props.Count(p => p.Model == "s_lootablemoneybox"));
            // Assert.Equal compares the sequences element by element, so the order of the labels
            // matters too.
            Assert.Equal(new[] { "Ranching Job: Guthrie Farm", "Ranching Job: Hill Raven Ranch", "Ranching Job: MacFarlane's Ranch", "Ranching Job: Carmody Dell", "Ranching Job: MacLean's Ranch" }, World.Blips.Select(b => b.Label));
        }

        [Fact]
        public void Guthrie_JumpAtJobBlip_LaysOutTheChores()
        {
            go(guthrie);
            // Standing at the start only prompts; the job begins on the jump.
            Assert.Equal("Press ~INPUT_JUMP~ to start the ranching job.", Screen.Subtitle);
            jump(guthrie);
            // Guthrie sets four crops, one water, two chickens and two hay spots.
            Assert.Equal(4, shown("Crop").Length);
            Assert.Single(shown("Water"));
            Assert.Equal(2, shown("Feed Chicken").Length);
            Assert.Equal(2, shown("Spread Hay").Length);
        }

        [Fact]
        public void Guthrie_SpreadingBothHaySpots_Pays()
        {
            jump(guthrie);
            jump(new Vector3(1183.771f, 434.715f, 92.71434f));
            // One hay spot alone pays nothing.
            Assert.Equal(0, clips(guthriebox));
            jump(new Vector3(1180.459f, 428.7343f, 92.77943f));
            Assert.Equal(1, clips(guthriebox));
            Assert.Equal(guthriebox, Assert.Single(shown("Money")).Position);
            Assert.Equal(moneymessage, Screen.Subtitle);
        }

        [Fact]
        public void Guthrie_PlowingAndPlantingAField_Pays()
        {
            jump(guthrie);
            jump(guthriefields[0]);
            // The first jump on a field plows it and changes the prompt; the second plants and
            // pays.
            Assert.Equal("Press ~INPUT_JUMP~ to plant the seeds.", Screen.Subtitle);
            Assert.Equal(0, clips(guthriebox));
            jump(guthriefields[0]);
            Assert.Equal(1, clips(guthriebox));
            Assert.Single(shown("Money"));
        }

        [Fact]
        public void Guthrie_WateringTheFourPlantedFields_Pays()
        {
            jump(guthrie);
            foreach (Vector3 field in guthriefields)
            {
                jump(field);
                jump(field);
            }
            // Plowing and planting each field gives four clips.
            Assert.Equal(4, clips(guthriebox));
            foreach (Vector3 field in guthriefields)
            {
                // Each field needs its own trip, first to the water and then to the field.
                jump(guthriewater);
                jump(field);
            }
            // Watering all four fields adds one clip, so 4 becomes 5.
            Assert.Equal(5, clips(guthriebox));
        }

        [Fact]
        public void HillRaven_FillingTheFourTroughs_Pays()
        {
            Vector3 water = new Vector3(1373.112f, -863.2479f, 69.26839f);
            Vector3 box = new Vector3(1381.42f, -873.42f, 69.07f);
            Vector3[] troughs =
            {
                new Vector3(1410.482f, -839.6099f, 63.02892f),
                new Vector3(1427.872f, -864.3878f, 59.79761f),
                new Vector3(1471.548f, -877.9902f, 54.15305f),
                new Vector3(1455.982f, -828.6f, 53.04408f)
            };
            jump(new Vector3(1401.777f, -864.6376f, 63.81889f));
            // The jump at the water must come before the four trough blips are shown, under the
            // label the script uses.
            jump(water);
            Assert.Equal(troughs, shown("Water Through").Select(b => b.Position));
            foreach (Vector3 trough in troughs)
            {
                // No clip appears until the last trough, and each trough needs a refill at the
                // water first.
                Assert.Equal(0, clips(box));
                jump(trough);
                jump(water);
            }
            Assert.Equal(1, clips(box));
        }

        [Fact]
        public void MacFarlane_FeedingBothChickens_Pays()
        {
            Vector3 box = new Vector3(-2366.42f, -2387.45f, 62.2f);
            jump(new Vector3(-2364.328f, -2387.492f, 62.18456f));
            jump(new Vector3(-2417.614f, -2436.665f, 60.18333f));
            Assert.Equal(0, clips(box));
            // The second chicken completes the chore and pays.
            jump(new Vector3(-2425.002f, -2433.514f, 60.92236f));
            Assert.Equal(1, clips(box));
            Assert.Equal(moneymessage, Screen.Subtitle);
        }

        [Fact]
        public void MacFarlane_SpreadingTheThreeHaySpots_Pays()
        {
            Vector3 box = new Vector3(-2366.42f, -2387.45f, 62.2f);
            jump(new Vector3(-2364.328f, -2387.492f, 62.18456f));
            jump(new Vector3(-2439.904f, -2377.85f, 61.37252f));
            jump(new Vector3(-2415.514f, -2443.053f, 60.19337f));
            Assert.Equal(0, clips(box));
            // The third hay spot pays.
            jump(new Vector3(-2408.545f, -2361.453f, 61.17555f));
            Assert.Equal(1, clips(box));
        }

        [Fact]
        public void CarmodyDell_FillingTheTrough_Pays()
        {
            jump(carmody);
            jump(carmodywater);
            jump(carmodytrough);
            Assert.Equal(1, clips(carmodybox));
            Assert.Single(shown("Money"));
        }

        [Fact]
        public void Quit_JumpAtTheStartPoint_EndsTheJob()
        {
            jump(guthrie);
            // Standing at the start while working switches the prompt to quit.
            go(guthrie);
            Assert.Equal("Press ~INPUT_JUMP~ to quit.", Screen.Subtitle);
            jump(guthrie);
            // Only the five job blips remain after quitting.
            Assert.Equal(5, World.Blips.Count(b => b.Exists));
            Assert.Equal("Press ~INPUT_JUMP~ to start the ranching job.", Screen.Subtitle);
        }

        [Fact]
        public void Abandon_WalkingOver110mFromTheWater_EndsTheJob()
        {
            jump(guthrie);
            go(new Vector3(guthriewater.X + 109f, guthriewater.Y, guthriewater.Z));
            // At 109 m the job is still running: 14 blips, which are the five job blips plus
            // Guthrie's nine chores.
            Assert.Equal(14, World.Blips.Count(b => b.Exists));
            // At 111 m the job ends, so the limit lies between 109 m and 111 m.
            go(new Vector3(guthriewater.X + 111f, guthriewater.Y, guthriewater.Z));
            Assert.Equal("You got too far away from the job.", Screen.Subtitle);
            Assert.Equal(5, World.Blips.Count(b => b.Exists));
        }

        [Fact]
        public void JumpWithNoBucketOrAtADoneSpot_DoesNotPay()
        {
            jump(carmody);
            jump(carmodytrough);
            // Jumping at the trough without a bucket pays nothing.
            Assert.Equal(0, clips(carmodybox));
            jump(carmodywater);
            jump(carmodytrough);
            jump(carmodywater);
            jump(carmodytrough);
            // Filling an already filled trough adds nothing, so there is still one clip.
            Assert.Equal(1, clips(carmodybox));
            // Quitting Carmody here lets Guthrie start.
            jump(carmody);

            jump(guthrie);
            jump(guthriefields[0]);
            jump(guthriefields[0]);
            // A third jump on a planted field with no bucket adds nothing.
            jump(guthriefields[0]);
            Assert.Equal(1, clips(guthriebox));
        }
    }
}
