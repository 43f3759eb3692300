/*
 * Supplies a fixed category tree for the device-overview view model through a single Bogus rule.
 * Two roots hold nested ObservableCollection<Category> subtrees up to four levels deep. Every node
 * that has subcategories is set Enabled = false, and every leaf is Enabled = true with the same
 * info caption. Nothing is random: the same captions and shape come out each time.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Bogus;
using Selvelix.Common.Fakers;
using VR.Tool.WpfApp.Models;

namespace VR.Tool.WpfApp.ViewModels.Fakers;
/// <summary>
/// Inherits the Bogus member from BaseBogusFaker and adds a rule only for Categories, so no other
/// property of the view model is set here.
/// </summary>
public sealed class DeviceOverviewViewModelFaker : BaseBogusFaker<DeviceOverviewViewModel>
{
    /// <summary>
    /// The rule is registered once, when the faker is constructed, and then applies to every view
    /// model it generates.
    /// </summary>
    public DeviceOverviewViewModelFaker()
    {
        // Bogus calls this lambda once per generated object, so each view model gets its own newly
        // built collections, never shared ones; the Faker argument is ignored. Each
        // ObservableCollection is seeded from a List, copying its items, so it starts populated
        // and only later additions or removals raise change notifications.
        Bogus
            .RuleFor(m => m.Categories, f => new ObservableCollection<Category>(
                new List<Category>()
                {
                    new Category { 
                        // XTAL is the only branch with an InfoCaption. Under it sit a branch with
                        // an empty caption, holding the two eye-camera leaves, and the deepest
                        // path, XTAL, Sound, Sound card, Microphone. The caption TreeLabel occurs
                        // three times, once as a leaf under Tracking and twice under Accessories,
                        // once as a leaf and once as the branch holding the two dongle leaves, so
                        // captions do not identify nodes uniquely.
                        Caption = "XTAL", 
                        Enabled = false, 
                        InfoCaption = "dsdadsda", 
                        Subcategories = new ObservableCollection<Category>(
                            new List<Category>{
                                new Category { Caption = "Internal sensors", Enabled = false, 
                                    Subcategories = new ObservableCollection<Category>(new List<Category>(){
                                        new Category { Caption = "IMU", Enabled = true, InfoCaption="TestInfoCaption" }
                                    })
                                },
                                new Category { Caption = "Tracking", Enabled = false, 
                                    Subcategories = new ObservableCollection<Category>(new List<Category>(){
                                        new Category { Caption = "Lighthouse", Enabled = true, InfoCaption="TestInfoCaption" },
                                        new Category { Caption = "TreeLabel", Enabled = true, InfoCaption="TestInfoCaption" },
                                    })
                                },
                                new Category { Caption = "Hands", Enabled = false,
                                    Subcategories = new ObservableCollection<Category>(new List<Category>(){
                                        new Category { Caption = "Ultraleap", Enabled = true, InfoCaption="TestInfoCaption" }
                                    })
                                },
                                new Category { Caption = string.Empty, Enabled = false,
                                    Subcategories = new ObservableCollection<Category>(new List<Category>(){
                                        new Category { Caption = "Eye cam left", Enabled = true, InfoCaption="TestInfoCaption" },
                                        new Category { Caption = "Eye cam right", Enabled = true, InfoCaption="TestInfoCaption" }
                                    })
                                },
                                new Category { Caption = "Mixed reality", Enabled = false, 
                                    Subcategories = new ObservableCollection<Category>(new List<Category>(){
                                        new Category { Caption = "MR cam left", Enabled = true, InfoCaption="TestInfoCaption" },
                                        new Category { Caption = "MR cam right", Enabled = true, InfoCaption="TestInfoCaption" }
                                    })
                                },
                                new Category { Caption = "Sound", Enabled = false, 
                                    Subcategories = new ObservableCollection<Category>(new List<Category>(){
                                        new Category { Caption = "Sound card", Enabled = false, 
                                            Subcategories = new ObservableCollection<Category>(new List<Category>(){ new Category{Caption = "Microphone", Enabled = true, InfoCaption="TestInfoCaption"}, new Category{Caption = "Audio output", Enabled = true, InfoCaption="TestInfoCaption"}})
                                        }

                                    })
                                }
                            }
                        )
                    },
                    new Category 
                    { 
                        Caption = "Accessories", 
                        Enabled = false, 
                        Subcategories = new ObservableCollection<Category>(
                            new List<Category>{
                                new Category { Caption = "TreeLabel", Enabled = true, InfoCaption="TestInfoCaption" },
                                new Category { Caption = "Controllers", Enabled = true, InfoCaption="TestInfoCaption" },
                                new Category { Caption = "VR Link adapter",Enabled = true, InfoCaption="TestInfoCaption" },
                                new Category { Caption = "TreeLabel", Enabled = false,
                                    Subcategories = new ObservableCollection<Category>(new List<Category>(){
                                        new Category { Caption = "Controller dongle left", Enabled = true, InfoCaption="TestInfoCaption" },
                                        new Category { Caption = "Controller dongle right", Enabled = true, InfoCaption="TestInfoCaption" }
                                    })
                                }
                            }
                        )
                    }
                }
            ));
    }
}
