/*
 * Integer grid coordinates: s_Coorder2 on the x–z plane and s_Coorder3 on three axes. Both compare
 * by value with == and !=, print as "(x,z)" or "(x,y,z)", and expose neighbour properties that
 * each build a new value one step away, leaving the original unchanged. s_Coorder3 also converts
 * from a Vector3 by rounding, adds and subtracts axis by axis, and writes and reads itself as
 * three Int32 values in a binary stream. Each type has a fixed far-off value returned as its
 * invalid marker.
 */
using System;
using UnityEngine;

[Serializable]
public struct s_Coorder2
{
    public int x;
    public int z;
    
	public s_Coorder2(int x,int z)
	{
		this.x = x;
		this.z = z;
	}
	
	/// <summary>
	/// True when either axis differs: (1,2) != (1,3) is true.
	/// </summary>
	public static bool operator !=(s_Coorder2 rec1, s_Coorder2 rec2)
    {
        if (rec1.x != rec2.x || rec1.z != rec2.z)
        {
            return true;
        }
        return false;
    }
	
	 public static bool operator ==(s_Coorder2 rec1, s_Coorder2 rec2)
    {
        if (rec1.x == rec2.x && rec1.z == rec2.z)
        {
            return true;
        }
        return false;
    }
	
	 public override String ToString()
    {
        return "(" + x + "," + z + ")";
    }
	

	/// <summary>
	/// left and right change x by one, forward and back change z. The diagonals change both, e.g.
	/// (3,5).leftBack is (2,4).
	/// </summary>
	public s_Coorder2 left
    {
        get { return new s_Coorder2(x - 1,z); }
    }

     public s_Coorder2 right
    {
        get { return new s_Coorder2(x + 1, z); }
    }

     public s_Coorder2 forward
    {
        get { return new s_Coorder2(x, z + 1); }
    }

     public s_Coorder2 back
    {
        get { return new s_Coorder2(x, z - 1); }
    }

    public s_Coorder2 leftBack
    {
        get { return new s_Coorder2(x - 1, z - 1); }
    }

    public s_Coorder2 leftForward
    {
        get { return new s_Coorder2(x - 1, z + 1); }
    }
    
     public s_Coorder2 rightBack
    {
        get { return new s_Coorder2(x + 1, z - 1); }
    }

    public s_Coorder2 rightForward
    {
        get { return new s_Coorder2(x + 1, z + 1); }
    }
	
	/// <summary>
	/// Built new on each get, so test for it with ==.
	/// </summary>
	public static s_Coorder2 invalid
    {
        get { return new s_Coorder2(9999,9999); }
    }
}

[Serializable]
public struct s_Coorder3
{
    public int x;
    public int y;
    public int z;

	/// <summary>
	/// Rounds each axis with Mathf.RoundToInt, so (1.4, 2.5, -0.6) becomes (1, 2, -1), because a
	/// half rounds to the even integer.
	/// </summary>
	public s_Coorder3(Vector3 v)
	{
		x = Mathf.RoundToInt(v.x);
		y = Mathf.RoundToInt(v.y);
		z = Mathf.RoundToInt(v.z);
	}
	
    public s_Coorder3(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    /// <summary>
    /// s1 is a struct copy, so changing its fields leaves the caller's value alone: (1,2,3) +
    /// (1,1,1) gives (2,3,4).
    /// </summary>
    public static s_Coorder3 operator +(s_Coorder3 s1, s_Coorder3 s2)
    {
        s1.x = s1.x + s2.x;
        s1.y = s1.y + s2.y;
        s1.z = s1.z + s2.z;

        return s1;
    }

    public static s_Coorder3 operator -(s_Coorder3 s1, s_Coorder3 s2)
    {
        s1.x = s1.x - s2.x;
        s1.y = s1.y - s2.y;
        s1.z = s1.z - s2.z;

        return s1;
    }

    public static bool operator ==(s_Coorder3 s1, s_Coorder3 s2)
    {
        return s1.x == s2.x && s1.y == s2.y && s1.z == s2.z;
    }

    public static bool operator !=(s_Coorder3 s1, s_Coorder3 s2)
    {
        // Always the negation of ==; true when any axis differs.
        return s1.x != s2.x || s1.y != s2.y || !(s1.z == s2.z);
    }

    public override String ToString()
    {
        return "(" + x + "," + y + "," + z + ")";
    }
	
	/// <summary>
	/// Writes x, y, z as three 4-byte integers in that order. read consumes them in the same order.
	/// </summary>
	public void write(System.IO.BinaryWriter bw)
	{
		bw.Write(x);
		bw.Write(y);
		bw.Write(z);
	}
	
	/// <summary>
	/// Reads 12 bytes. A stream that ends early makes BinaryReader throw.
	/// </summary>
	public static s_Coorder3 read(System.IO.BinaryReader br)
	{
		s_Coorder3 v = new s_Coorder3();
		v.x = br.ReadInt32();
		v.y = br.ReadInt32();
		v.z = br.ReadInt32();
		return v;
	}

    /// <summary>
    /// Built new on each get, so compare with == rather than by reference.
    /// </summary>
    public static s_Coorder3 invaildCoorder
    {
        get { return new s_Coorder3(99999,99999,999999); }
    }

    public s_Coorder3 left
    {
        get { return new s_Coorder3(x - 1, y, z); }
    }

    public s_Coorder3 right
    {
        get { return new s_Coorder3(x + 1, y, z); }
    }

    public s_Coorder3 up
    {
        get { return new s_Coorder3(x, y + 1, z); }
    }

    public s_Coorder3 down
    {
        get { return new s_Coorder3(x, y - 1, z); }
    }

    public s_Coorder3 forward
    {
        get { return new s_Coorder3(x, y, z + 1); }
    }

    public s_Coorder3 back
    {
        get { return new s_Coorder3(x, y, z - 1); }
    }

    /// <summary>
    /// Maps a side to its neighbour, with top mapping to up. Any value not listed falls back to
    /// back.
    /// </summary>
    public s_Coorder3 side(s_Coorder3Side side)
    {
        switch (side)
        {
            case s_Coorder3Side.left:
                return left;
            case s_Coorder3Side.right:
                return right;
            case s_Coorder3Side.forward:
                return forward;
            case s_Coorder3Side.back:
                return back;
            case s_Coorder3Side.top:
                return up;
            case s_Coorder3Side.down:
                return down;
            default:
                return back;
        }
    }
}
