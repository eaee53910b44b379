/// <summary>
/// Class to store all the dialogs in one place.
/// </summary>
public static class DialogDataScript
{
    /// <summary>
    /// Function returning the new dialog when the player comes back to a PNJ after completing their quest.
    /// </summary>
    /// <param name="pnj">The name of the PNJ to retrieve the dialog of.</param>
    /// <returns>the repeated dialog of the PNJ given in parameter.</returns>
    public static string GetQuestDoneDialog(string pnj)
    {
        // The keys must match the PNJ GameObject names in GameState, because the trigger script
        // passes the collided object's name.
        switch (pnj)
        {
            case "CoffeePNJ":
            case "SittingPNJ":
            case "SellerPNJ":
                return "Encore merci de m'avoir aidé !";
        }
        // Unknown names return null; the dialog text would then be shown empty.
        return null;
    }

    /// <summary>
    /// Function returning the dialog of when the player failes their quest.
    /// </summary>
    /// <param name="pnj">The name of the PNJ to retrieve the dialog of.</param>
    /// <returns>the new dialog of the PNJ given in parameter.</returns>
    public static string GetQuestFailDialog(string pnj)
    {
        // All three PNJs share the same failure line, offering a retry of the maze.
        switch (pnj)
        {
            case "CoffeePNJ":
            case "SittingPNJ":
            case "SellerPNJ":
                return "Dommage, tu n'as pas réussi. Veux tu réessayer ? !";
        }
        // Null for any name not listed, same as the other lookups.
        return null;
    }

    /// <summary>
    /// Function returning the dialog of when the player completes their quest.
    /// </summary>
    /// <param name="pnj">The name of the PNJ to retrieve the dialog of.</param>
    /// <returns>the new dialog of the PNJ given in parameter.</returns>
    public static string GetQuestSuccessDialog(string pnj)
    {
        // Each success line names the reward toy material, so it must stay in step with the quest
        // dialog of the same PNJ.
        switch (pnj)
        {
            case "CoffeePNJ":
                return "Brave petit, tu as été rapide !\r\nCe tuyau va faire disparaître cette méchante flaque nauséabonde et me permettre de vendre ce précieux café.\r\nVoilà ta ficelle, fais - en bon usage !";
            case "SittingPNJ":
                return "Te revoilà déjà !\r\nAvec toutes ces briques ?\r\nMais quel bénédiction sur notre maison !\r\nCes bouchons sont à toi, sois créatif !";
            case "SellerPNJ":
                return "Oh mon petit, comme tu es gentil !\r\nMa toîture sera renouvelée en un clin d'œil grâce à toi !\r\nTu as bien mérité ce carton, amuses-toi bien ! ";
        }
        // Null when the PNJ is unrecognised, for example when NearPNJ was cleared on leaving the
        // zone.
        return null;
    }

    /// <summary>
    /// Function returning the dialog of the quest of the PNJ given in parameter.
    /// </summary>
    /// <param name="pnj">The name of the PNJ to retrieve the dialog of.</param>
    /// <returns>the new dialog of the PNJ given in parameter.</returns>
    public static string GetQuestDialog(string pnj)
    {
        // The quest text tells the player which item to fetch from the maze; the maze itself comes
        // from GameState.GetPNJMaze.
        switch (pnj)
        {
            case "CoffeePNJ":
                return "Bonjour petit, nakamou ?\r\nJe n'arrives pas à vendre de café depuis ce matin, à cause de cette fuite d'égoût sur mon lieu de vente.\r\nQu'est ce que ça sent mauvais !\r\nSi seulement quelqu'un pouvait m'aider à aller chercher un TUYAU dans le labyrinthe.\r\nSi tu y vas, je pourrais te donner de la FICELLE, de quoi t'amuser pour de bon !";
            case "SittingPNJ":
                return "Alors petit, on s'est perdu ?\r\nNotre maison est en ruine, tu as remarqué ?\r\nIl ne nous manque plus que des BRIQUES pour la remettre sur pied !\r\nTu saurais nous aider en allant en chercher dans le labyrinthe ?\r\nOn pourrait te donner des BOUCHONS en échange, de quoi te fabriquer de super jouets !";
            case "SellerPNJ":
                return "Salam Aleykoum petit, tu as l'air bien triste…\r\nSi tu veux jouer je peux te donner pleins de CARTON que j'ai récupéré.\r\nMais pour les avoir tu devras m'aider à récupérer de la tôle pour réparer mon toit.\r\nVa dans le labyrinthe où elles sont cachées !";
        }
        // Null is returned for any name that is not a known PNJ.
        return null;
    }
}
