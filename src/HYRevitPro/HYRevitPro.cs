// CrossConnAlignment.cs imports this namespace; nothing of this program belongs in it.
namespace HYRevitPro
{
}
