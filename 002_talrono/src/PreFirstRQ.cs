/*
 * Shows one rank entry: the card's configured name, its ticketNumber, and a head sprite loaded
 * asynchronously from "icon/" plus the config's ename. The loading coroutine runs on FuncTask.self
 * rather than on this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PreFirstRQ : MonoBehaviour
{
    public Image rolehead;
    public Text roleName;
    public Text ticket;

    public void init(talrono.evderex.RankPlayerInfo_rq info)
    {
        roleConfig r = roleConfigLoader.GetConfig(info.cardkey);
        roleName.text = r.name;
        ticket.text = info.ticketNumber.ToString();

        FuncTask.self.StartCoroutine(loadHead(info, r));
    }

    IEnumerator loadHead(talrono.evderex.RankPlayerInfo_rq info, roleConfig rc)
    {
        var headres = ResLoader.LoadOrPeek<Sprite>("icon/" + rc.ename);
        yield return headres;
        rolehead.sprite = headres.peekResult;
    }
}
