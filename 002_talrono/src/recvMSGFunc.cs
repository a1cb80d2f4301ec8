/*
 * Callback shape that takes one IRecvMSGData and returns nothing.
 */
using talrono.evderex;

public delegate void recvMSGFunc(IRecvMSGData recdata);
