// Замена модуля GraphWPF из PascalABC.NET: выравнивание текста и дочерних объектов.
namespace GraphWPF
{
    public enum Alignment { LeftTop, Center }
}
