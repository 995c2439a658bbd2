/*
 * Declares FormulaAnalysisHelper, a public class with no members.
 */
namespace Thesis.Utility.Common
{
    public class FormulaAnalysisHelper
    {
    }
}
