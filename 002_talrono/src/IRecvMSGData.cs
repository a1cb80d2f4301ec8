/*
 * Received-message contract exposing a message id and an untyped attached object.
 */
using talrono.evderex;

public interface IRecvMSGData
{
    int getMSGID();
    object getAttachObj();
}
