/*
 * Fills one tollgate result request from the grade, the score and the tollgate type, and sends it
 * through Net2. A sweep uses a different command with the same message body.
 */
using talrono.evderex;

public class MSGScore
{

    public static void reqTollgateResult(int key, UnLockType t, int gameScore, bool isSaodang,TollgateType tt)
    {
        ReqTollgateResultMSG msg = new ReqTollgateResultMSG();

        // Each grade maps to the score value of the same name. Any other grade is sent as locked.
        switch (t)
        {
            case UnLockType.normal:
                msg.score = TollgateScoreType.normal;
                break;
            case UnLockType.good:
                msg.score = TollgateScoreType.good;
                break;
            case UnLockType.verygood:
                msg.score = TollgateScoreType.verygood;
                break;
            case UnLockType.beautiful:
                msg.score = TollgateScoreType.beautiful;
                break;
            default:
                msg.score = TollgateScoreType.locked;
                break;
        }

        msg.TollgateKey = key;
        msg.tollgateScore = gameScore;

        // Tollgate types become the numbers 1, 2 and 3. Any other type is sent as 4.
        switch(tt)
        {
	        case TollgateType.dianping:
                msg.tollgateType = 1;
                break;
	        case TollgateType.saiche:
                msg.tollgateType = 2;
                break;
	        case TollgateType.daji:
                msg.tollgateType = 3;
                break;
            default:
                msg.tollgateType = 4;
                break;
        }

        // With isSaodang set, reqOneSaodang is sent instead of reqTollgateResult, and the body is
        // unchanged.
        Net2.sendMSG(isSaodang ? eCommand.reqOneSaodang : eCommand.reqTollgateResult, msg);
    }


}
