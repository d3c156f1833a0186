/*
 * Holds the one static decoration-node generator, which lazily defaults to the do-nothing
 * implementation. The setter replaces it, and setting null makes the next get fall back to the
 * default.
 */
using UnityEngine;

namespace Belsavel.UI {
  public class UI3DDecorationNodesGeneratorFactory {
    private static IUI3DDecorationNodesGenerator _uiDecorationNodeGeneratorInstance;

    public static IUI3DDecorationNodesGenerator GetUIDecorationNodesGenerator() {
      if (_uiDecorationNodeGeneratorInstance == null) {
        _uiDecorationNodeGeneratorInstance = new NullUI3DDecorationNodesGenerator();
      }
      return _uiDecorationNodeGeneratorInstance;
    }

    public static void SetUIDecorationNodesGenerator(IUI3DDecorationNodesGenerator uiDecorationNodesGenerator) {
      _uiDecorationNodeGeneratorInstance = uiDecorationNodesGenerator;
    }
  }
}
