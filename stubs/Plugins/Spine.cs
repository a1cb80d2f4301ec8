// Stands in for the Spine runtime (Spine, Spine.Unity), headless: a SkeletonDataAsset read from skeleton
// JSON (its "animations", each lasting until its last keyframe time), and a SkeletonGraphic whose
// AnimationState keeps what it is told per track: SetAnimation replaces the track's animation,
// AddAnimation queues one that starts after the delay (delay <= 0: when the current one ends); time
// runs in the SkeletonGraphic's Update. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

namespace Spine
{
    public class ExposedList<T>
    {
        public T[] Items = new T[0];
        public int Count;
        public void Add(T item)
        {
            if (Count == Items.Length) Array.Resize(ref Items, Math.Max(4, Count * 2));
            Items[Count++] = item;
        }
    }

    public class Animation
    {
        public Animation(string name, float duration) { Name = name; Duration = duration; }
        public string Name { get; }
        public float Duration { get; }
    }

    public class SkeletonData
    {
        public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();
    }

    public class TrackEntry
    {
        internal Animation Animation;
        internal bool Loop;
        internal float Delay, TrackTime;
        internal TrackEntry next;
    }

    public class AnimationState
    {
        readonly List<TrackEntry> tracks = new List<TrackEntry>();

        internal TrackEntry GetCurrent(int trackIndex) { return trackIndex < tracks.Count ? tracks[trackIndex] : null; }
        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            while (tracks.Count <= trackIndex) tracks.Add(null);
            return tracks[trackIndex] = new TrackEntry { Animation = animation, Loop = loop };
        }
        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null) return SetAnimation(trackIndex, animation, loop);
            while (last.next != null) last = last.next;
            return last.next = new TrackEntry { Animation = animation, Loop = loop, Delay = delay };
        }

        internal void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry t = tracks[i];
                if (t == null) continue;
                t.TrackTime += delta;
                TrackEntry n = t.next;
                if (n == null) continue;
                // A delay of zero or less starts the next entry once TrackTime reaches Duration,
                // looping or not, and carries the excess over (Duration 2, TrackTime 2.1 gives
                // 0.1); Spine adds such a delay to the end of the current loop or animation, less
                // the mix duration.
                float startAt = n.Delay > 0f ? n.Delay : t.Animation.Duration;
                if (t.TrackTime >= startAt)
                {
                    n.TrackTime = t.TrackTime - startAt;
                    tracks[i] = n;
                }
            }
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        SkeletonData data;
        /// <summary>
        /// quiet is ignored, and the data comes only from ReadAsset, so it is null before that;
        /// Spine reads the skeleton JSON here on first use.
        /// </summary>
        public SkeletonData GetSkeletonData(bool quiet) { return data; }

        // The skeleton JSON: every entry of "animations", lasting until the latest "time" inside it.
        internal override void ReadAsset(byte[] bytes)
        {
            data = new SkeletonData();
            using (JsonDocument doc = JsonDocument.Parse(bytes))
                if (doc.RootElement.TryGetProperty("animations", out JsonElement anims))
                    foreach (JsonProperty a in anims.EnumerateObject())
                        data.Animations.Add(new Animation(a.Name, LastTime(a.Value)));
        }
        static float LastTime(JsonElement e)
        {
            float last = 0f;
            if (e.ValueKind == JsonValueKind.Object)
                foreach (JsonProperty p in e.EnumerateObject())
                    last = Math.Max(last, p.Name == "time" && p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetSingle() : LastTime(p.Value));
            else if (e.ValueKind == JsonValueKind.Array)
                foreach (JsonElement item in e.EnumerateArray()) last = Math.Max(last, LastTime(item));
            return last;
        }
    }

    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset { get; set; }
        public SkeletonDataAsset SkeletonDataAsset { get { return skeletonDataAsset; } }
        public SkeletonData SkeletonData { get; private set; }
        public Spine.AnimationState AnimationState { get; private set; }
        public bool IsValid { get { return SkeletonData != null; } }

        // Builds the skeleton and a fresh AnimationState from skeletonDataAsset (again when overwrite is set).
        public void Initialize(bool overwrite)
        {
            if (IsValid && !overwrite) return;
            if (skeletonDataAsset == null) return;
            SkeletonData = skeletonDataAsset.GetSkeletonData(false);
            AnimationState = SkeletonData == null ? null : new Spine.AnimationState();
        }
        public void Clear()
        {
            SkeletonData = null;
            AnimationState = null;
        }
        /// <summary>
        /// Empty in this stub, unlike Spine, which rebuilds the mesh from the skeleton.
        /// </summary>
        public void UpdateMesh() { }
        public virtual void Update() { AnimationState?.Update(Time.deltaTime); }
    }
}
