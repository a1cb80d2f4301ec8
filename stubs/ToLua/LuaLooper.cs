// Stands in for ToLua's runtime (LuaInterface.LuaLooper): a component that runs the Lua globals
// Update and LateUpdate, when Lua defines them, on the frames of its game object.
using UnityEngine;

namespace LuaInterface
{
    public class LuaLooper : MonoBehaviour
    {
        public LuaState luaState = null;

        void CallBeat(string name, float delta)
        {
            if (luaState == null) return;
            LuaFunction func = luaState.GetFunction(name, false);
            if (func != null) func.Call(delta);
        }

        void Update()
        {
            CallBeat("Update", Time.deltaTime);
        }

        void LateUpdate()
        {
            CallBeat("LateUpdate", Time.deltaTime);
        }

        /// <summary>Stops the beats: the looper lets go of the state and its component is removed.</summary>
        public void Destroy()
        {
            luaState = null;
            Destroy(this);
        }
    }
}
