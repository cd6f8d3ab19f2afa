/*
 * A serializable container with one BuildData field for each of ten language codes, plus an empty
 * constructor.
 */
using System;
using UnityEngine;

[Serializable]
public class iBuildImportedLanguage
{
    public BuildData EN;
    public BuildData ZH;
    public BuildData CN;
    public BuildData KO;
    public BuildData DE;
    public BuildData JA;
    public BuildData TH;
    public BuildData IN;
    public BuildData S8;
    public BuildData CN_TC;


    public iBuildImportedLanguage()
    {
    }

}
