/*
 * Calls the music helpers directly, with no engine or prefs set up: scale spelling per key and
 * mode, tone comparison, sharp and flat spelling, and chord numbers turned into chord names.
 */
using Xunit;

public class MusicTests
{
    [Fact]
    public void ScalesSpellKeysAndWrapPastB()
    {
        // getScale keeps the key's own spelling, so Eb minor uses flats, C# minor uses sharps and
        // D major wraps past B to C#; the mode name is case-sensitive, and "major" throws.
        Assert.Equal(new[] { "D", "E", "F#", "G", "A", "B", "C#" }, Scales.getScale("D", "Major"));
        Assert.Equal(new[] { "Eb", "F", "Gb", "Ab", "Bb", "Cb", "Db" }, Scales.getScale("Eb", "Minor"));
        Assert.Equal(new[] { "G", "A", "Bb", "C", "D", "Eb", "F" }, Scales.getScale("G", "Minor"));
        Assert.Equal(new[] { "C#", "D#", "E", "F#", "G#", "A", "B" }, Scales.getScale("C#", "Minor"));
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => Scales.getScale("C", "major"));
        // GetMajorScaleList gives sharps even for a flat key, and flattenScale turns them back, so
        // C# becomes Db.
        Assert.Equal(new[] { "A#", "C", "D", "D#", "F", "G", "A" }, Scales.GetMajorScaleList("Bb"));
        Assert.Equal(new[] { "A", "B", "C", "D", "E", "F", "G" }, Scales.GetMinorScaleList("A"));
        Assert.Equal(new[] { "Bb", "C", "Db", "Eb" }, Scales.flattenScale(new() { "A#", "C", "C#", "D#" }));
    }

    [Fact]
    public void ToneComparesOctavesFirstAndConvertsSharpsAndFlats()
    {
        // The octave digit decides first, so E2 is not above D3; Db3 against C#3 gives 0, not the
        // 2 of identical tones.
        Assert.Equal(0, Tone.isHigherThan("E2", "D3"));
        Assert.Equal(1, Tone.isHigherThan("D#3", "D3"));
        Assert.Equal(0, Tone.isHigherThan("Db3", "C#3"));
        Assert.Equal(2, Tone.isHigherThan("E2", "E2"));
        // Cb turns into B, B into Cb and E# into F.
        Assert.Equal("C#", Tone.ConvertToSharp("Db"));
        Assert.Equal("B", Tone.ConvertToSharp("Cb"));
        Assert.Equal("Db", Tone.ConvertToFlat("C#"));
        Assert.Equal("Cb", Tone.ConvertToFlat("B"));
        Assert.Equal("F", Tone.ConvertToFlat("E#"));
    }

    [Fact]
    public void ChordNumbersBecomeChordNamesWithMinorDegrees()
    {
        // In major, degrees 2 and 6 take m; in minor, degrees 1 and 4 take m while 5 stays major.
        Assert.Equal("C", Chord.ConvertToAbsolute(1, "C", "Major"));
        Assert.Equal("Dm", Chord.ConvertToAbsolute(2, "C", "Major"));
        Assert.Equal("Am", Chord.ConvertToAbsolute(6, "C", "Major"));
        Assert.Equal("Am", Chord.ConvertToAbsolute(1, "A", "Minor"));
        Assert.Equal("Dm", Chord.ConvertToAbsolute(4, "A", "Minor"));
        Assert.Equal("E", Chord.ConvertToAbsolute(5, "A", "Minor"));
        Assert.Equal("F#", Chord.ConvertToAbsolute(3, "D", "Major"));
    }
}
