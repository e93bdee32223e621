/*
 * Runs GameControl through one fixed order of calls. The first Load writes the save file with
 * defaults, a fresh component reads back what another saved, and deleteData answers differently
 * before and after the file is gone.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Job 13: the saving rules of GameControl.</summary>
public class SaveTests : GameTest
{
    [Fact]
    public void FirstLoadWritesDefaultsSaveLoadRoundTripsAndDeleteAnswers()
    {
        GameControl control = new GameObject("Data").AddComponent<GameControl>();

        control.Load();
        Assert.True(File.Exists(SaveFile));
        Assert.Equal(100, control.playerFoodPointsGC);
        Assert.All(control.noMonsGC, n => Assert.Equal(0, n));
        Assert.All(control.petGC, p => Assert.Equal(-1, p));

        control.playerFoodPointsGC = 42;
        control.noMonsGC[3] = 2;
        control.petGC[0] = 3;
        control.Save();
        // A second component shows that the saved values come from the file and not from fields on
        // the first one.
        GameControl other = new GameObject("Other").AddComponent<GameControl>();
        other.Load();
        Assert.Equal(42, other.playerFoodPointsGC);
        Assert.Equal(2, other.noMonsGC[3]);
        Assert.Equal(3, other.petGC[0]);

        Assert.Equal("terhapus", other.deleteData());
        Assert.Equal("tidak ada data", other.deleteData());
    }
}
