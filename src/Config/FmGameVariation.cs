/*
 * Names one selectable variant of a game. The id -1 is reserved for a pseudo-entry that stands for
 * all variants together.
 */
using System.Xml.Serialization;

namespace LorroMex.GameHelper.Config
{
  public class FmGameVariation
  {
    /// <summary>
    /// CsGameDefinition.GetVariationIdForHighscore returns this id when a game's variations may be
    /// shown together.
    /// </summary>
    public const int AllVariationsId = -1;

    private int id = 0;
    private string name;
    private string description;

    public int Id { get { return id; } set { id = value; } }

    public string Name { get { return name; } set { name = value; } }

    public string Description { get { return description; } set { description = value; } }

    /// <summary>
    /// A single shared static instance built once; every caller that reads this field gets the same
    /// object.
    /// </summary>
    public static FmGameVariation AllVariationEntry = CreateAllVariationsEntry();

    private static FmGameVariation CreateAllVariationsEntry()
    {
      return new FmGameVariation() { Id = AllVariationsId, Name = "Alle Varianten", Description = "Alle Varianten" };
    }

    public override string ToString()
    {
      return Name;
    }
  }
}
