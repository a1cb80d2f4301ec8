/*
 * Declares memNode, memNodeRoot and memTree; their methods have empty bodies.
 */
using UnityEngine;

public class memNode  {
    public void 判决()
    {

    }
}

public class memNodeRoot
{

}
public class memTree
{
    public void push()
    {

    }
    public void pop()
    {

    }
}
