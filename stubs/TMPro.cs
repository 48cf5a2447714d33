// Stand-in for TextMesh Pro: empty, there only so that gamemanager's "using TMPro;" compiles.
namespace TMPro { }
