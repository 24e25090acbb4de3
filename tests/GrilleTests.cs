/*
 * Builds a grille of size 10 twenty times, each in a freshly loaded scene one frame after its
 * prefabs are set. Each time it checks the border count, the obstacle count and names, and the
 * border's status flags.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the game keep static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GrilleTests
{
    [Fact]
    public void LaGrilleAUnContourEtGardeLesCoinsLibres()
    {
        for (int essai = 0; essai < 20; essai++)
        {
            Hote.EnregistrerScene("Test", () => { });
            Hote.ChargerScene("Test");
            grille g = new GameObject("Grid").AddComponent<grille>();
            g.tailleGrille = 10;
            g.cube = Hote.Prefab("cube");
            g.feu = Hote.Prefab("feu");
            Hote.Images(1);

            // A 10 by 10 border has 4 × 10 − 4 = 36 cells, with each corner counted once.
            Assert.Equal(36, GameObject.Find("Contour").transform.childCount);
            Transform obstacles = GameObject.Find("Obstacles").transform;
            string[] noms = Enumerable.Range(0, obstacles.childCount).Select(i => obstacles.GetChild(i).name).ToArray();
            Assert.InRange(noms.Length, 0, 20);
            Assert.DoesNotContain("obstacle_1-1", noms);
            Assert.DoesNotContain("obstacle_8-8", noms);
            // The middle cell of each of the four edges must be marked occupied in status.
            Assert.True(g.status[0, 5] && g.status[9, 5] && g.status[5, 0] && g.status[5, 9]);
        }
    }
}
