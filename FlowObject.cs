/*
 * Pairs a FlowClass.FlowClass instance with a Button, both given to the constructor and held in
 * public fields.
 */
using FlowClass;
using System.Windows.Forms;

namespace C50User485
  {
  public class FlowObject
    {
    public FlowClass.FlowClass FlowInstance;
    public Button ActionButton;

    public FlowObject(FlowClass.FlowClass fc, Button bt)
      {
      this.ActionButton = bt;
      this.FlowInstance = fc;
      }
    }
  }
