// Stand-in for Unity's scene management: Button.cs names it and calls nothing in it.
namespace UnityEngine.SceneManagement;
