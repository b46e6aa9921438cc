/// <summary>A screen whose view is read at once, holding the dynamic component its items go in.</summary>
public class BillboardMediator : BaseMediator
{
    protected CDynamicComponent m_pDymComponent;

    public BillboardMediator(string dynamicComponentName)
    {
        LoadView();
        m_pDymComponent = panel.GetElementBase(dynamicComponentName) as CDynamicComponent;
    }

    protected bool isOpen { get { return IsOpen; } }

    /// <summary>Gives an item back to the dynamic component, as a finished fly-word does.</summary>
    public void RemoveItem(CPanel item)
    {
        m_pDymComponent.RemoveItem(item);
    }
}
