// Stand-ins for the three image effects that InheritedRagdollCameraEffects names: in an engine they
// only render, so here they are empty components that can be switched on and off.
public class MobileBloom : UnityEngine.MonoBehaviour { }
public class ColoredNoise : UnityEngine.MonoBehaviour { }
public class DepthOfField34 : UnityEngine.MonoBehaviour { }
