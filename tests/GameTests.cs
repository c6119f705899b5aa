/*
 * Loads a weapon, feeds Program.Step a series of input lines and checks the ending of the last
 * line it prints.
 */
using System.Linq;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Eight seconds and then one more frame bring the game past the intro, so the next input acts
    /// in the level; a case that waits only 7.9 seconds still gets "intro".
    /// </summary>
    const string Level = "wait 8|wait 0.1|";

    [Theory]
    [InlineData("pistol", "wait 7.9|click", "click: intro")]
    [InlineData("pistol", Level + "click", "arrows 1, bullets 2, held, sounds fire")]
    [InlineData("shotgun", Level + "click", "arrows 7, bullets 2, held, sounds fire")]
    [InlineData("pistol", Level + "esc|click", "arrows 0, bullets 3, held, sounds ")]
    [InlineData("pistol", Level + "click|wait 1|click|wait 1|click|wait 1|click|wait 1|click", "arrows 0, bullets 3, dropped, sounds ")]
    [InlineData("smg", Level + "click|click", "arrows 1, bullets 1, dropped, sounds fire")]
    [InlineData("pistol", Level + "hit 1", "sounds ")]
    [InlineData("pistol", Level + "hit 5", "sounds dropGunLight")]
    [InlineData("pistol", Level + "hit 10", "sounds dropGunMed")]
    [InlineData("pistol", Level + "hit 20", "sounds dropGunHard")]
    [InlineData("pistol", Level + "hit 20 Player", "sounds ")]
    public void Step_prints_what_the_frame_did(string weapon, string lines, string expected)
    {
        Program.Load(weapon);
        // Each line is run in order, but only the ending of the last line's output is compared.
        Assert.EndsWith(expected, lines.Split('|').Select(Program.Step).ToList().Last());
    }
}
