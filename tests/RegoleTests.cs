/*
 * Checks the Mazzo's end-of-deck and pair tests on the loaded Gioco scene, filling its slots or
 * the scene with card prefabs directly.
 */
using UnityEngine;
using Xunit;

/// <summary>The checks the match rests on, called on the scene's own Mazzo.</summary>
public class RegoleTests : Prova
{
    static GameObject Prefab(string nome) => (GameObject)Resources.Load(nome);

    [Theory]
    [InlineData(new string[0], true)]
    [InlineData(new[] { "9S" }, true)]
    [InlineData(new[] { "7B" }, false)]
    [InlineData(new[] { "9S", "7B" }, false)]
    public void IlMazzoEFinitoSeVuotoOSeRestaSoloUnNove(string[] carte, bool finito)
    {
        Partita.Apri("Gioco");
        Mazzo mazzo = Partita.Mazzo;
        // Only the first n slots count: the deck is finished when empty or holding just a nine,
        // not with any other card.
        mazzo.n = carte.Length;
        for (int i = 0; i < carte.Length; i++)
        {
            mazzo.carte[i] = Prefab(carte[i]);
        }

        Assert.Equal(finito, mazzo.verificafinecarte());
    }

    [Theory]
    [InlineData(new[] { "7B", "2C", "7S" }, true)]
    [InlineData(new[] { "10B", "10C" }, true)]
    [InlineData(new[] { "1B", "10C" }, false)]
    public void UnaCoppiaInManoSiCercaPerValore_IDieciValgonoDieci(string[] mano, bool coppia)
    {
        Partita.Apri("Gioco");
        foreach (string carta in mano)
        {
            // Pairs match on value, with 10 as one value: 1B and 10C give 1 and 10, so no pair.
            Object.Instantiate(Prefab(carta), new Vector3(0, 0, 0), Quaternion.identity);
        }

        Assert.Equal(coppia, Partita.Mazzo.verificaesistenzacoppiegiocatore());
    }
}
